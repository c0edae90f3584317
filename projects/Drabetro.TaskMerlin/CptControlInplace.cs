using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Provides the basic methods and interface for an inplace editing control.
	/// This object should also be derived from CptControlBaseInplace, CptControlBase and an appropriate
	/// winform Control object for it to actually perform any function.
	/// </summary>
	/// <remarks>
	/// We assume that the particular implementation of this object will deal with
	/// accepting and storing the edit information *automatically* - that is this entire
	/// facility does not deal with these constructs at all.
	/// </remarks>
	public abstract class CptControlInplace : IDisposable
	{
		#region Dispose implementation

		private bool _disposed = false;

		~CptControlInplace()
		{
			// False because other managed objects may already be finalized.
			Dispose(false);
		}


		public void Dispose()
		{
			if (_disposed)
				return;

			Dispose(true);
			// Cleanup has run, so the finalizer is skipped.
			GC.SuppressFinalize(this);
		}


		protected virtual void Dispose(bool disposing)
		{
			if (_disposed)
				return;

			// Derived overrides should call this so repeated Dispose calls stay no-ops.
			_disposed = true;
		}

		#endregion

		#region Fields and events

		/// <summary>
		/// Flag indicates the edit operation is currently in progress.
		/// </summary>
		protected bool _IsEditing;

		/// <summary>
		/// Flag used by Suspend and Resume methods.
		/// </summary>
		private bool mSuspended;

		/// <summary>
		/// Report to other objects that the edit operation has started.
		/// </summary>
		public event EventHandler BeginEditing;

		/// <summary>
		/// Report to other objects that the edit operation has completed.
		/// </summary>
		public event EventHandler EndEditing;

		/// <summary>
		/// Ask other objects to finalise their versions of the edit operation.
		/// </summary>
		public event EventHandler FlushEditing;

		#endregion

		#region Abstract methods

		/// <summary>
		/// Sets input focus on the editing control - may do something else too.
		/// </summary>
		public abstract void EditFocus();

		/// <summary>
		/// Actually accomplishes the beginning of the editing session.
		/// </summary>
		protected abstract void DoBeginEdit();

		/// <summary>
		/// Actually accomplishes the ending of an editing session.
		/// </summary>
		protected abstract void DoEndEdit();

		/// <summary>
		/// Actions a flush of the edits to processing, but leaves the edit window open if
		/// it was.
		/// </summary>
		public abstract void DoFlushEdit();

		#endregion

		#region Properties

		/// <summary>
		/// Returns true if the control is running in its alternative mode (it may be being used
		/// to edit the underlying item).
		/// </summary>
		public bool IsEditing
		{
			// The base class only reads this flag; derived DoBeginEdit and DoEndEdit must set and
			// clear it, or the guards in BeginEdit, EndEdit and FlushEdit misjudge the state.
			get { return _IsEditing; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// If the list is being edited, interrupts that edit.
		/// </summary>
		public void Suspend()
		{
			// Records whether an edit was running, so a Suspend while idle also cancels any
			// earlier pending resume.
			mSuspended = IsEditing;
			if (mSuspended)
				this.EndEdit();
		}


		/// <summary>
		/// Resumes an edit process that has been suspended.
		/// </summary>
		public void Resume()
		{
			if (mSuspended)
			{
				// Cleared before BeginEdit so a Resume reached again from its handlers does not
				// begin a second time.
				mSuspended = false;
				this.BeginEdit();
			}
		}

		#endregion

		#region Table editing operations

		/// <summary>
		/// Starts an editing operation (switchs over to the edit control instead of the plain cell)
		/// </summary>
		public void BeginEdit()
		{
			if (IsEditing)
				return;			// Already editing
			// Listeners hear about the edit before the control switches over.
			if (BeginEditing != null)
				BeginEditing(this, EventArgs.Empty);
			DoBeginEdit();
			// Focus comes after DoBeginEdit so it lands on the control the derived class has just
			// shown.
			EditFocus();
		}


		/// <summary>
		/// Ends an editing operation (switches over to the plain cell instead of the edit control)
		/// The edits should have been actioned (if required) before this is called.
		/// </summary>
		public void EndEdit()
		{
			if (!IsEditing)
				return;			// Not editing
			// Listeners are told only after the derived control has switched back.
			DoEndEdit();
			if (EndEditing != null)
				EndEditing(this, EventArgs.Empty);
		}


		/// <summary>
		/// Toggles the state of editing from on to off or visa versa.
		/// </summary>
		public void ToggleEdit()
		{
			if (!IsEditing)
				BeginEdit();
			else
				EndEdit();
		}


		/// <summary>
		/// Actions a flush of the edits to processing, but leaves the edit window open if
		/// it was.
		/// </summary>
		public void FlushEdit()
		{
			// When not editing, neither DoFlushEdit nor FlushEditing runs.
			if (!IsEditing)
				return;		// Flush is not relevant to us
			DoFlushEdit();
			if (FlushEditing != null)
				FlushEditing(this, EventArgs.Empty);
		}


		/// <summary>
		/// Tells the edit control to update itself when the list changes remotely.
		/// The supplied base implementation is a blank.
		/// </summary>
		public virtual void UpdateSelection() { }

		#endregion
	}
}
