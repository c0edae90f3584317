// Stand-in for the track-bar editor of the missing Infragistics.Win core, with the members the fragments call.
// The editor keeps an int value between MinValue and MaxValue; a change is offered to ValueObjectChanging first,
// and actions move the value by SmallChange or LargeChange.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public enum TrackBarViewStyle
	{
		Standard,
	}

	public enum TrackClickAction
	{
		Default,
	}

	[Flags]
	public enum TrackBarState
	{
		None = 0,
		Horizontal = 0x1,
		AtMinimum = 0x2,
		AtMaximum = 0x4,
	}

	public enum TrackBarAction
	{
		SmallIncrement,
		SmallDecrement,
		LargeIncrement,
		LargeDecrement,
		MoveToMinimum,
		MoveToMaximum,
	}

	public enum TrackBarPropertyIds
	{
		Appearance,
		AutoSize,
		ButtonSettings,
		ButtonStyle,
		Editor,
		Maximum,
		MidpointSettings,
		Minimum,
		Orientation,
		Padding,
		PaintBackground,
		ThumbImage,
		ThumbImageSize,
		ThumbOffset,
		ThumbSize,
		TickmarkSettingsMajor,
		TickmarkSettingsMinor,
		TrackThickness,
		Value,
		ValueObject,
		ViewStyle,
	}

	public class TrackBarKeyActionMappings : System.Collections.CollectionBase
	{
	}

	// A group of settings that persists only when one is set.
	public abstract class TrackBarSettingsBase
	{
		private bool isSet;

		protected void Set()
		{
			this.isSet = true;
		}

		public bool ShouldSerialize()
		{
			return this.isSet;
		}

		public virtual void Reset()
		{
			this.isSet = false;
		}
	}

	public class MidpointSettings : TrackBarSettingsBase
	{
	}

	public class TickmarkSettings : TrackBarSettingsBase
	{
	}

	public class TrackBarButtonSettings : TrackBarSettingsBase
	{
	}

	public class TrackBarValueChangingEventArgs : EventArgs
	{
		private object newValue;
		private object oldValue;
		private object source;

		public TrackBarValueChangingEventArgs(object newValue, object oldValue, object source)
		{
			this.newValue = newValue;
			this.oldValue = oldValue;
			this.source = source;
		}

		public object NewValue { get { return this.newValue; } set { this.newValue = value; } }
		public object OldValue { get { return this.oldValue; } }
		public object Source { get { return this.source; } }
	}

	public delegate void TrackBarValueChangingEventHandler(object sender, TrackBarValueChangingEventArgs e);

	public class TrackBarEditor : EmbeddableEditorButtonBase
	{
		private int minValue;
		private int maxValue = 10;
		private int smallChange = 1;
		private int largeChange = 5;
		private Orientation orientation = Orientation.Horizontal;
		private Point thumbOffset;
		private int trackThickness;
		private TrackBarViewStyle viewStyle;
		private TrackClickAction trackClickAction;
		/// <summary>
		/// The key-action mappings start empty in this stub, and nothing here reads them. The
		/// library's editor fills them with default mappings for its keys.
		/// </summary>
		private TrackBarKeyActionMappings keyActionMappings = new TrackBarKeyActionMappings();
		private MidpointSettings midpointSettings;
		private TickmarkSettings tickmarkSettingsMajor = new TickmarkSettings();
		private TickmarkSettings tickmarkSettingsMinor = new TickmarkSettings();
		private TrackBarButtonSettings buttonSettings = new TrackBarButtonSettings();
		private AppearanceHolder thumbAppearance = new AppearanceHolder();
		private AppearanceHolder thumbHotTrackAppearance = new AppearanceHolder();
		private AppearanceHolder thumbPressedAppearance = new AppearanceHolder();
		private AppearanceHolder trackAppearance = new AppearanceHolder();

		public event TrackBarValueChangingEventHandler ValueObjectChanging;

		/// <summary>
		/// The defaultOwner argument is not used in this stub. The library's editor keeps it as the
		/// editor's default owner.
		/// </summary>
		public TrackBarEditor(EmbeddableEditorOwnerBase defaultOwner)
		{
			base.Value = 0;
		}

		// A new value goes to ValueObjectChanging, which may change it, and must lie in the range.
		public override object Value
		{
			get { return base.Value; }
			set
			{
				TrackBarValueChangingEventArgs e = new TrackBarValueChangingEventArgs(value, base.Value, this);
				if (this.ValueObjectChanging != null)
					this.ValueObjectChanging(this, e);
				if (e.NewValue != null)
				{
					int newValue = Convert.ToInt32(e.NewValue);
					if (newValue < this.minValue || newValue > this.maxValue)
						throw new ArgumentOutOfRangeException("value");
				}
				base.Value = e.NewValue;
			}
		}

		public int MinValue { get { return this.minValue; } set { this.minValue = value; this.NotifyPropChange(TrackBarPropertyIds.Minimum); } }
		public int MaxValue { get { return this.maxValue; } set { this.maxValue = value; this.NotifyPropChange(TrackBarPropertyIds.Maximum); } }
		public int SmallChange { get { return this.smallChange; } set { this.smallChange = value; } }
		public int LargeChange { get { return this.largeChange; } set { this.largeChange = value; } }
		public Orientation Orientation { get { return this.orientation; } set { this.orientation = value; this.NotifyPropChange(TrackBarPropertyIds.Orientation); } }
		public Point ThumbOffset { get { return this.thumbOffset; } set { this.thumbOffset = value; this.NotifyPropChange(TrackBarPropertyIds.ThumbOffset); } }
		public int TrackThickness { get { return this.trackThickness; } set { this.trackThickness = value; this.NotifyPropChange(TrackBarPropertyIds.TrackThickness); } }
		public int TrackThicknessResolved { get { return this.trackThickness > 0 ? this.trackThickness : 4; } }
		public TrackBarViewStyle ViewStyle { get { return this.viewStyle; } set { this.viewStyle = value; this.NotifyPropChange(TrackBarPropertyIds.ViewStyle); } }
		public TrackClickAction TrackClickAction { get { return this.trackClickAction; } set { this.trackClickAction = value; } }
		public TrackBarKeyActionMappings KeyActionMappings { get { return this.keyActionMappings; } }
		public TickmarkSettings TickmarkSettingsMajor { get { return this.tickmarkSettingsMajor; } }
		public TickmarkSettings TickmarkSettingsMinor { get { return this.tickmarkSettingsMinor; } }
		public TrackBarButtonSettings ButtonSettings { get { return this.buttonSettings; } }
		public bool HasMidpointSettings { get { return this.midpointSettings != null; } }

		public MidpointSettings MidpointSettings
		{
			get
			{
				if (this.midpointSettings == null)
					this.midpointSettings = new MidpointSettings();
				return this.midpointSettings;
			}
		}

		public AppearanceBase ThumbAppearance { get { return this.thumbAppearance.Appearance; } set { this.thumbAppearance.Appearance = value; } }
		public AppearanceBase ThumbHotTrackAppearance { get { return this.thumbHotTrackAppearance.Appearance; } set { this.thumbHotTrackAppearance.Appearance = value; } }
		public AppearanceBase ThumbPressedAppearance { get { return this.thumbPressedAppearance.Appearance; } set { this.thumbPressedAppearance.Appearance = value; } }
		public AppearanceBase TrackAppearance { get { return this.trackAppearance.Appearance; } set { this.trackAppearance.Appearance = value; } }
		public bool HasThumbAppearance { get { return this.thumbAppearance.HasAppearance; } }
		public bool HasThumbHotTrackAppearance { get { return this.thumbHotTrackAppearance.HasAppearance; } }
		public bool HasThumbPressedAppearance { get { return this.thumbPressedAppearance.HasAppearance; } }
		public bool HasTrackAppearance { get { return this.trackAppearance.HasAppearance; } }
		public void ResetThumbAppearance() { this.thumbAppearance.Reset(); }
		public void ResetThumbHotTrackAppearance() { this.thumbHotTrackAppearance.Reset(); }
		public void ResetThumbPressedAppearance() { this.thumbPressedAppearance.Reset(); }
		public void ResetTrackAppearance() { this.trackAppearance.Reset(); }

		private int IntValue { get { return base.Value == null ? this.minValue : Convert.ToInt32(base.Value); } }

		public TrackBarState CurrentState
		{
			get
			{
				TrackBarState state = this.orientation == Orientation.Horizontal ? TrackBarState.Horizontal : TrackBarState.None;
				if (this.IntValue <= this.minValue)
					state |= TrackBarState.AtMinimum;
				if (this.IntValue >= this.maxValue)
					state |= TrackBarState.AtMaximum;
				return state;
			}
		}

		// Moves the value by the action's step, kept in the range.
		public bool PerformAction(TrackBarAction action, bool shift, bool control)
		{
			int value = this.IntValue;
			switch (action)
			{
				case TrackBarAction.SmallIncrement: value += this.smallChange; break;
				case TrackBarAction.SmallDecrement: value -= this.smallChange; break;
				case TrackBarAction.LargeIncrement: value += this.largeChange; break;
				case TrackBarAction.LargeDecrement: value -= this.largeChange; break;
				case TrackBarAction.MoveToMinimum: value = this.minValue; break;
				case TrackBarAction.MoveToMaximum: value = this.maxValue; break;
			}
			value = Math.Max(this.minValue, Math.Min(this.maxValue, value));
			if (value == this.IntValue)
				return false;
			this.Value = value;
			return true;
		}

		// The thickness across the track: the thumb's, which the track's and the tick marks' fit in.
		public int CalculatePreferredThickness()
		{
			return this.TrackThicknessResolved + 2 * SystemInformation.HorizontalScrollBarHeight;
		}

		public override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Home:
				case Keys.End:
					return true;
			}
			return false;
		}

		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase owner)
		{
			TrackBarEditor clone = (TrackBarEditor)base.Clone(owner);
			clone.ValueObjectChanging = null;
			return clone;
		}

		protected override EmbeddableUIElementBase CreateEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return new TrackBarEmbeddableUIElement(parent, owner, this, ownerContext);
		}
	}

	public class TrackBarEmbeddableUIElement : EmbeddableUIElementBase
	{
		public TrackBarEmbeddableUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext)
		{
		}
	}
}
