using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace TaskMerlin.Tests
{
	public class EditorsTests
	{
		[Fact]
		public void EditorControlsNeedALicence()
		{
			Assert.Throws<LicenseException>(() => new UltraNumericEditor());
		}

		[Fact]
		public void TextTakesTheCharacterCasingAndRaisesValueChangedOnlyWhenItChanges()
		{
			using (UltraTextEditor editor = new UltraTextEditor())
			{
				int changes = 0;
				editor.ValueChanged += delegate { changes++; };
				editor.CharacterCasing = CharacterCasing.Upper;
				editor.Text = "Due Friday";
				editor.Text = "Due Friday";
				Assert.Equal("DUE FRIDAY", editor.Text);
				Assert.Equal(1, changes);
			}
		}

		[Fact]
		public void SelectionOutsideEditModeIgnoresNegativeValuesAndSelectedTextReplacesIt()
		{
			using (UltraTextEditor editor = new UltraTextEditor())
			{
				editor.Text = "Call Anna today";
				editor.SelectionStart = 5;
				editor.SelectionLength = 4;
				editor.SelectionStart = -1;
				Assert.Equal("Anna", editor.SelectedText);
				editor.SelectedText = "Bob";
				Assert.Equal("Call Bob today", editor.Text);
			}
		}

		[Fact]
		public void ATimeSpanKeepsTheCurrentFormatAndBecomingEmptyCountsAsAChange()
		{
			MethodInfo getValue = typeof(UltraTimeSpanEditor).GetMethod("GetValue", BindingFlags.NonPublic | BindingFlags.Static, null,
				new[] { typeof(object), typeof(object), typeof(TimeSpan).MakeByRefType(), typeof(TimeSpanFormat).MakeByRefType() }, null);
			object old = new FormattedTimeSpan(TimeSpan.FromHours(2), TimeSpanFormat.Hours);

			object[] args = { TimeSpan.FromHours(3), old, null, null };
			Assert.True((bool)getValue.Invoke(null, args));
			Assert.Equal(TimeSpan.FromHours(3), args[2]);
			Assert.Equal(TimeSpanFormat.Hours, args[3]);

			args = new object[] { DBNull.Value, new FormattedTimeSpan(TimeSpan.Zero, TimeSpanFormat.Hours), null, null };
			Assert.True((bool)getValue.Invoke(null, args));
			Assert.Equal(TimeSpan.Zero, args[2]);
		}

		[Fact]
		public void DefaultAlignmentIsLeft()
		{
			Assert.Equal(HorizontalAlignment.Left, TextEditorControlBase.GetHorizontalAlignmentFromHAlign(HAlign.Default));
			Assert.Equal(HorizontalAlignment.Right, TextEditorControlBase.GetHorizontalAlignmentFromHAlign(HAlign.Right));
		}
	}
}
