using System;
using System.Collections;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// An enumerable undo context for spell check dialogs.
	/// </summary>
	public class SpellCheckDialogUndoContext
	{
		#region Events

		/// <summary>
		/// Event fired when one UndoAction is completed. An UndoAction is a group of events
		/// that may occur that collectively perform a user-level undo step.
		/// </summary>
		public event EventHandler UndoActionCompleted;

		/// <summary>
		/// Event fired when an undo step is complete.
		/// </summary>
		public event EventHandler Undone;

		#endregion Events

		#region Members

		/// <summary>
		/// Stack of undo actions that need to happen to fully undo what happened 
		/// during a spell check session.
		/// </summary>
		private Stack undoStack;

		/// <summary>
		/// Actions that contribute to one undo step. This stack will be empty before and after a call to Close.
		/// </summary>
		private Stack undoActions;

		/// <summary>
		/// If Open has been called, but not Close.
		/// </summary>
		private bool isOpen;

		#endregion Members

		#region Constructors

		/// <summary>
		/// Constructs a new instance of SpellCheckDialogUndoContext;
		/// </summary>
		public SpellCheckDialogUndoContext()
		{
			this.undoStack = new Stack();
			this.undoActions = new Stack();
		}

		#endregion Constructors

		#region Public Methods

		internal void AddAction( SpellCheckDialogBase.UndoAction action )
		{
			// Actions pile up here until Close bundles them into one user-level undo step.
			this.undoActions.Push( action );
		}

		internal void Close()
		{
			this.isOpen = false;

			// An empty group is dropped so CanUndo is true only when a step would actually change
			// something.
			if ( this.undoActions.Count > 0 )
				this.undoStack.Push( this.undoActions );

			// A fresh stack is created instead of Clear, because the previous one is now owned by
			// undoStack.
			this.undoActions = new Stack();

			if ( null != this.UndoActionCompleted )
				this.UndoActionCompleted( this, EventArgs.Empty );
		}

		internal void Open()
		{
			// Discards any actions recorded while no step was open.
			this.undoActions.Clear();
			this.isOpen = true;
		}

		/// <summary>
		/// Returns weather undo is possible.
		/// </summary>
		public bool CanUndo
		{
			get
			{
				return ( this.undoStack.Count > 0 );
			}
		}

		internal bool IsOpen
		{
			get
			{
				return this.isOpen;
			}
		}

		public void Undo()
		{
			// Pop throws InvalidOperationException on an empty stack, so callers should check
			// CanUndo first.
			Stack undoActions = (Stack)this.undoStack.Pop();
			// Actions are undone last-recorded-first, so each one sees the state that existed just
			// after it was recorded.
			while ( undoActions.Count > 0 )
			{
				SpellCheckDialogBase.UndoAction action = (SpellCheckDialogBase.UndoAction)undoActions.Pop();
				action.Undo();
			}

			if ( null != this.Undone )
				this.Undone( this, EventArgs.Empty );
		}

		#endregion Public Methods
	}

}
