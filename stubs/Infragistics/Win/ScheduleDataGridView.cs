// Stand-in for the text-editor column base of the missing UltraDataGridView assembly that UltraWinSchedule's calendar
// combo column derives from: a column hosting an editor, made in a container, that can copy another column.
using System.ComponentModel;

namespace Infragistics.Win.UltraDataGridView
{
	public abstract partial class UltraTextEditorColumnBase : UltraColumnBase
	{
		protected UltraTextEditorColumnBase(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		protected virtual void InitializeEditor()
		{
		}

		protected virtual void InitializeFrom(UltraColumnBase source)
		{
		}

		protected new class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			public ColumnOwner(UltraTextEditorColumnBase column) : base(column)
			{
			}
		}
	}
}
