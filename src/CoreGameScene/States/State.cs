/*
 * Stack-based state machine. Push makes a state current, calls its OnEntered, then raises
 * EnteredState. Pop calls the top state's OnExited, makes the state beneath current and raises
 * ExitedState. Only the top state receives Update, so states below it stay paused.
 */
using System.Collections.Generic;
using UnityEngine;


namespace CoreGameScene.States
{
	public class State 
	{
		public virtual void OnEntered() {}
		public virtual void OnExited() {}
		public virtual void Update() {}
	}
	
	
	public class StateMachine
	{
		public delegate void EnteredDelegate(StateMachine sender, State state);
		public event EnteredDelegate EnteredState;

		public delegate void ExitedDelegate(StateMachine sender, State state);
		public event ExitedDelegate ExitedState;

		Stack<State> _states;
		State _current;
		public State current { get { return _current; } }

		public StateMachine()
		{
			_states = new Stack<State>();
		}

		void AssignCurrentState()
		{
			_current = _states.Count > 0 ? _states.Peek() : null;
		}

		public void Push(State state)
		{
			BridaFen.Assert.NotNull(state, "Cannot push a null state");			
			if (state != null)
			{
				_states.Push(state);
				// Current is assigned before OnEntered, so the entering state already sees itself
				// as current.
				AssignCurrentState();
				state.OnEntered();
				SendEnteredState(state);
			}
		}

		public void Pop()
		{
			if (_states.Count > 0)
			{
				var state = _states.Pop();
				state.OnExited();
				// Current is reassigned only after OnExited, so the leaving state is still current
				// while it exits. Popping the last state sets current to null.
				AssignCurrentState();
				SendExitedState(state);
			}
		}
		
		public void Update()
		{
			if (_states.Count > 0)
			{
				_current.Update();
			}
		}

		void SendEnteredState(State state)
		{
			if (EnteredState != null)
			{
				EnteredState(this, state);
			}
		}

		void SendExitedState(State state)
		{
			if (ExitedState != null)
			{
				ExitedState(this, state);
			}
		}
	}
}
