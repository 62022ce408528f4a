/*
 * Visitor-pattern element that accepts a visitor to operate on it.
 */
namespace BraroNia.Utils.Visitor

{
	public interface IElement
	{
		void Accept(IVisitor visitor);
	}
}
