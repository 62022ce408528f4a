namespace BraroNia.Utils.Visitor

{
	/// <summary>
	/// Visitor-pattern visitor that operates on an element it is given.
	/// </summary>
	public interface IVisitor
	{
		void Visit(IElement element);
	}
}
