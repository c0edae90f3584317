using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;
using System.Diagnostics;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Defines various settings that are applied to each instance of <see cref="UltraSpellChecker"/> .
	/// </summary>
	[TypeConverter(typeof(SpellCheckerSettingsConverter))]
	[DebuggerDisplay("{ToString(),nq}")]
	public class SpellCheckerSettings : SubObjectBase
	{
		#region Constants

		/// <summary>
		/// Default is off, so ShouldSerialize and Reset both compare against this value.
		/// </summary>
		private const bool DEFAULT_enabled = false;

		#endregion Constants

		#region Members

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool enabled;

		/// <summary>
		/// Null for instances built through the public constructors, such as those a designer
		/// creates; the Enabled setter then changes the field without notifying anyone.
		/// </summary>
		internal UltraSpellChecker spellChecker;

		#endregion Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the SpellCheckerSettings class.
		/// </summary>
		public SpellCheckerSettings() : this(DEFAULT_enabled)
		{
		}

		/// <summary>
		/// Initializes a new instance of the SpellCheckerSettings class.
		/// </summary>
		/// <param name="spellChecker">The SpellChecker instance.</param>
		internal SpellCheckerSettings( UltraSpellChecker spellChecker ) : this( DEFAULT_enabled, spellChecker )
		{
		}

		/// <summary>
		/// Initializes a new instance of the SpellCheckerSettings class with the given Enabled value.
		/// </summary>
		public SpellCheckerSettings( bool enabled )
		{
			this.enabled = enabled;
		}

		/// <summary>
		/// Initializes a new instance of the SpellCheckerSettings class with the given Enabled value and owning spell checker.
		/// </summary>
		/// <param name="enabled">The initial Enabled value.</param>
		/// <param name="spellChecker">The SpellChecker instance.</param>
		internal SpellCheckerSettings( bool enabled, UltraSpellChecker spellChecker ) : this( enabled )
		{
			this.spellChecker = spellChecker;
		}

		#endregion Constructors

		#region Base Class Overrides

		public override string ToString()
		{
			return SR.GetString( "SpellCheckerSettingsToStringLiteral", enabled );
		}

		#endregion Base Class Overrides

		#region Public Methods

		/// <summary>
		/// Returns a boolean indicating whether the object should be serialized.
		/// </summary>
		/// <returns>True if the object should be serialized, false otherwise.</returns>
		public bool ShouldSerialize()
		{
			// Enabled defaults to false, so only a true value needs persisting.
			return this.Enabled;
		}

		/// <summary>
		/// Resets the object to its default value.
		/// </summary>
		public void Reset()
		{
			this.Enabled = DEFAULT_enabled;
		}

		#endregion Public Methods

		#region Properties

		#region Enabled

		/// <summary>
		/// Controls if the spell checker is enabled.
		/// </summary>
		[LocalizedDescription("LD_SpellCheckerSettings_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DEFAULT_enabled)]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}

			set
			{
				// Notifies the owner only on a real change, so setting the same value twice raises
				// nothing.
				if ( this.enabled != value )
				{
					this.enabled = value;

					if ( null != this.spellChecker )
					{
						this.spellChecker.NotifyEnabledChanged(this);
					}
				}
			}
		}

		#endregion Enabled
		#endregion Properties
	}

	/// <summary>
	/// Lets the designer emit "new SpellCheckerSettings(bool)" in generated code instead of setting
	/// properties one by one.
	/// </summary>
	public sealed class SpellCheckerSettingsConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			if ( destinationType == typeof( InstanceDescriptor ) )
				return true;

			return base.CanConvertTo( context, destinationType );
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			SpellCheckerSettings rule = value as SpellCheckerSettings;

			if ( rule != null && destinationType == typeof( InstanceDescriptor ) )
			{
				System.Type[] types = new Type[] { typeof( Boolean ) };
				// The public (bool) constructor must keep this exact signature; if it is removed
				// or changed, the lookup yields no constructor and the descriptor cannot be built.
				ConstructorInfo c = rule.GetType().GetConstructor( types );
				object[] args = new object[] { rule.Enabled };
				// Passing true marks the descriptor as complete, so no separate property
				// assignments are generated after the constructor call.
				InstanceDescriptor id = new InstanceDescriptor( c, args, true );
				return id;
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
}
