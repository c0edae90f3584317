using System;
using System.ComponentModel;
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
		public void DefaultAlignmentIsLeft()
		{
			Assert.Equal(HorizontalAlignment.Left, TextEditorControlBase.GetHorizontalAlignmentFromHAlign(HAlign.Default));
			Assert.Equal(HorizontalAlignment.Right, TextEditorControlBase.GetHorizontalAlignmentFromHAlign(HAlign.Right));
		}
	}
}
