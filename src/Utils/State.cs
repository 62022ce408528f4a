/*
 * Context owns one state. Assigning a different one ends and detaches the old state, then attaches
 * and starts the new one; reassigning the same instance does nothing. Update runs the state's
 * Update only when Request returns false, as the base State always does.
 */
namespace BraroNia.Utils
{
	public class Context : IContext
	{
		protected IState _state;
    
		public IState State {
			get { return _state; }
			set {
				if (value == _state) {
					return;
				}
				if (_state != null) {
					_state.End();
					_state.Context = null;
				}
				_state = value;
				if (value != null)  {
					_state.Context = this;
					_state.Start();
				}
			}
		}

		public void Update()
		{
			if (State != null)
			{
				if (!State.Request())
				{
					State.Update();
				}
			}
		} 
	}
	
	public class State : IState
	{
		public IContext Context { get; set; }

		public bool Request()
		{
			return false;
		}
	
		public virtual void Start()
		{
		}

		public virtual void Update()
		{
		}

		public virtual void End()
		{
		}
	}
}
