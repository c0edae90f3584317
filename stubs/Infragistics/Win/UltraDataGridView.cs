// Stand-in for the DataGridView column bases of the missing UltraDataGridView assembly, with the members the
// fragments call: a text column whose cells are edited by the embeddable editor the derived column makes.
using System.Windows.Forms;

namespace Infragistics.Win.UltraDataGridView
{
	public abstract class UltraColumnBase : DataGridViewColumn
	{
		private EmbeddableEditorBase editor;
		private ColumnOwner owner;
		private System.ComponentModel.EventHandlerList events;

		protected UltraColumnBase() : base(new DataGridViewTextBoxCell())
		{
		}

		protected System.ComponentModel.EventHandlerList Events
		{
			get
			{
				if (this.events == null)
					this.events = new System.ComponentModel.EventHandlerList();
				return this.events;
			}
		}

		protected abstract EmbeddableEditorBase CreateEditor();

		protected abstract ColumnOwner CreateOwner();

		public EmbeddableEditorBase Editor
		{
			get
			{
				if (this.editor == null)
					this.editor = this.CreateEditor();
				return this.editor;
			}
		}

		protected ColumnOwner Owner
		{
			get
			{
				if (this.owner == null)
					this.owner = this.CreateOwner();
				return this.owner;
			}
		}

		// Answers the editor from the column.
		protected class ColumnOwner : EmbeddableEditorOwnerBase
		{
			private UltraColumnBase column;

			public ColumnOwner(UltraColumnBase column)
			{
				this.column = column;
			}

			protected UltraColumnBase Column { get { return this.column; } }

			public override Control GetControl(object ownerContext)
			{
				return this.column.DataGridView;
			}

			public override EmbeddableEditorBase GetEditor(object ownerContext)
			{
				return this.column.Editor;
			}

			public override System.Type GetDataType(object ownerContext)
			{
				return this.column.ValueType ?? typeof(object);
			}
		}
	}

	public abstract class UltraTextDropDownEditorColumnBase : UltraColumnBase
	{
		protected new class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			public ColumnOwner(UltraTextDropDownEditorColumnBase column) : base(column)
			{
			}
		}
	}
}
