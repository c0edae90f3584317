using System;

namespace Drabetro.TaskMerlin.DB
{


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSDatabase : global::System.Data.DataSet
    {

        public partial class SettingRow : global::System.Data.DataRow
        {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComputerIDStamp
            {
                get
                {
                    try
                    {
                        return ((int)(this[settingTable.ComputerIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ComputerIDStamp\' in table \'Setting\' is DBNull.", e);
                    }
                }
                set
                {
                    this[settingTable.ComputerIDStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataNull()
            {
                return this.IsNull(settingTable.DataColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataNull()
            {
                this[settingTable.DataColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull()
            {
                return this.IsNull(settingTable.ActorIDStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull()
            {
                this[settingTable.ActorIDStampColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull()
            {
                return this.IsNull(settingTable.DateStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull()
            {
                this[settingTable.DateStampColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsComputerIDStampNull()
            {
                return this.IsNull(settingTable.ComputerIDStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComputerIDStampNull()
            {
                this[settingTable.ComputerIDStampColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ItemFieldRow : global::System.Data.DataRow
        {

            private ItemFieldDataTable itemFieldTable;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ItemFieldRow(global::System.Data.DataRowBuilder rb) :
                    base(rb)
            {

                this.itemFieldTable = ((ItemFieldDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

            public int ItemFieldID
            {
                get
                {
                    return ((int)(this[this.itemFieldTable.ItemFieldIDColumn]));
                }
                set
                {
                    this[this.itemFieldTable.ItemFieldIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentItemFieldID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.itemFieldTable.ParentItemFieldIDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentItemFieldID\' in table \'ItemField\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemFieldTable.ParentItemFieldIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.itemFieldTable.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'ItemField\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemFieldTable.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Data
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.itemFieldTable.DataColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Data\' in table \'ItemField\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemFieldTable.DataColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComputerIDStamp
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.itemFieldTable.ComputerIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ComputerIDStamp\' in table \'ItemField\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemFieldTable.ComputerIDStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.itemFieldTable.ActorIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'ItemField\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemFieldTable.ActorIDStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp
            {
                get
                {
                    try
                    {
                        return ((global::System.DateTime)(this[this.itemFieldTable.DateStampColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'ItemField\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemFieldTable.DateStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentItemFieldIDNull()
            {
                return this.IsNull(this.itemFieldTable.ParentItemFieldIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentItemFieldIDNull()
            {
                this[this.itemFieldTable.ParentItemFieldIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull()
            {
                return this.IsNull(this.itemFieldTable.NameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull()
            {
                this[this.itemFieldTable.NameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataNull()
            {
                return this.IsNull(this.itemFieldTable.DataColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataNull()
            {
                this[this.itemFieldTable.DataColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsComputerIDStampNull()
            {
                return this.IsNull(this.itemFieldTable.ComputerIDStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComputerIDStampNull()
            {
                this[this.itemFieldTable.ComputerIDStampColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull()
            {
                return this.IsNull(this.itemFieldTable.ActorIDStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull()
            {
                this[this.itemFieldTable.ActorIDStampColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull()
            {
                return this.IsNull(this.itemFieldTable.DateStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull()
            {
                this[this.itemFieldTable.DateStampColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ActorRow : global::System.Data.DataRow
        {

            private ActorDataTable actorTable;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ActorRow(global::System.Data.DataRowBuilder rb) :
                    base(rb)
            {

                this.actorTable = ((ActorDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

            public int ActorID
            {
                get
                {
                    return ((int)(this[this.actorTable.ActorIDColumn]));
                }
                set
                {
                    this[this.actorTable.ActorIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentActorID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.actorTable.ParentActorIDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentActorID\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.ParentActorIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ShortName
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.actorTable.ShortNameColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShortName\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.ShortNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LongName
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.actorTable.LongNameColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'LongName\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.LongNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EMailAddress
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.actorTable.EMailAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'EMailAddress\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.EMailAddressColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.actorTable.PasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Password\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.PasswordColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Tag
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.actorTable.TagColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Tag\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.TagColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Enabled
            {
                get
                {
                    try
                    {
                        return ((bool)(this[this.actorTable.EnabledColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Enabled\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.EnabledColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ImageID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.actorTable.ImageIDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ImageID\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.ImageIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AccountType
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.actorTable.AccountTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccountType\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.AccountTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Flags
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.actorTable.FlagsColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Flags\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.FlagsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.actorTable.ActorIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.ActorIDStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp
            {
                get
                {
                    try
                    {
                        return ((global::System.DateTime)(this[this.actorTable.DateStampColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.DateStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PermissionID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.actorTable.PermissionIDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'PermissionID\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.PermissionIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComputerIDStamp
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.actorTable.ComputerIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ComputerIDStamp\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.actorTable.ComputerIDStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentActorIDNull()
            {
                return this.IsNull(this.actorTable.ParentActorIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentActorIDNull()
            {
                this[this.actorTable.ParentActorIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShortNameNull()
            {
                return this.IsNull(this.actorTable.ShortNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShortNameNull()
            {
                this[this.actorTable.ShortNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLongNameNull()
            {
                return this.IsNull(this.actorTable.LongNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLongNameNull()
            {
                this[this.actorTable.LongNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEMailAddressNull()
            {
                return this.IsNull(this.actorTable.EMailAddressColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEMailAddressNull()
            {
                this[this.actorTable.EMailAddressColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPasswordNull()
            {
                return this.IsNull(this.actorTable.PasswordColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPasswordNull()
            {
                this[this.actorTable.PasswordColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTagNull()
            {
                return this.IsNull(this.actorTable.TagColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTagNull()
            {
                this[this.actorTable.TagColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledNull()
            {
                return this.IsNull(this.actorTable.EnabledColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnabledNull()
            {
                this[this.actorTable.EnabledColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImageIDNull()
            {
                return this.IsNull(this.actorTable.ImageIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImageIDNull()
            {
                this[this.actorTable.ImageIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccountTypeNull()
            {
                return this.IsNull(this.actorTable.AccountTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccountTypeNull()
            {
                this[this.actorTable.AccountTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFlagsNull()
            {
                return this.IsNull(this.actorTable.FlagsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFlagsNull()
            {
                this[this.actorTable.FlagsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull()
            {
                return this.IsNull(this.actorTable.ActorIDStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull()
            {
                this[this.actorTable.ActorIDStampColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull()
            {
                return this.IsNull(this.actorTable.DateStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull()
            {
                this[this.actorTable.DateStampColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPermissionIDNull()
            {
                return this.IsNull(this.actorTable.PermissionIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPermissionIDNull()
            {
                this[this.actorTable.PermissionIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsComputerIDStampNull()
            {
                return this.IsNull(this.actorTable.ComputerIDStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComputerIDStampNull()
            {
                this[this.actorTable.ComputerIDStampColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class AttributeRow : global::System.Data.DataRow
        {

            private AttributeDataTable attributeTable;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AttributeRow(global::System.Data.DataRowBuilder rb) :
                    base(rb)
            {

                this.attributeTable = ((AttributeDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

            public int AttributeID
            {
                get
                {
                    return ((int)(this[this.attributeTable.AttributeIDColumn]));
                }
                set
                {
                    this[this.attributeTable.AttributeIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentAttributeID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.attributeTable.ParentAttributeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentAttributeID\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.attributeTable.ParentAttributeIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.attributeTable.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.attributeTable.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ImageID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.attributeTable.ImageIDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ImageID\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.attributeTable.ImageIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Tag
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.attributeTable.TagColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Tag\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.attributeTable.TagColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DefaultOrder
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.attributeTable.DefaultOrderColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'DefaultOrder\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.attributeTable.DefaultOrderColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Flags
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.attributeTable.FlagsColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Flags\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.attributeTable.FlagsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.attributeTable.ActorIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.attributeTable.ActorIDStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp
            {
                get
                {
                    try
                    {
                        return ((global::System.DateTime)(this[this.attributeTable.DateStampColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.attributeTable.DateStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComputerIDStamp
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.attributeTable.ComputerIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ComputerIDStamp\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.attributeTable.ComputerIDStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentAttributeIDNull()
            {
                return this.IsNull(this.attributeTable.ParentAttributeIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentAttributeIDNull()
            {
                this[this.attributeTable.ParentAttributeIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull()
            {
                return this.IsNull(this.attributeTable.NameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull()
            {
                this[this.attributeTable.NameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImageIDNull()
            {
                return this.IsNull(this.attributeTable.ImageIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImageIDNull()
            {
                this[this.attributeTable.ImageIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTagNull()
            {
                return this.IsNull(this.attributeTable.TagColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTagNull()
            {
                this[this.attributeTable.TagColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefaultOrderNull()
            {
                return this.IsNull(this.attributeTable.DefaultOrderColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDefaultOrderNull()
            {
                this[this.attributeTable.DefaultOrderColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFlagsNull()
            {
                return this.IsNull(this.attributeTable.FlagsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFlagsNull()
            {
                this[this.attributeTable.FlagsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull()
            {
                return this.IsNull(this.attributeTable.ActorIDStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull()
            {
                this[this.attributeTable.ActorIDStampColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull()
            {
                return this.IsNull(this.attributeTable.DateStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull()
            {
                this[this.attributeTable.DateStampColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsComputerIDStampNull()
            {
                return this.IsNull(this.attributeTable.ComputerIDStampColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComputerIDStampNull()
            {
                this[this.attributeTable.ComputerIDStampColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ItemRow : global::System.Data.DataRow
        {

            private ItemDataTable itemTable;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ItemRow(global::System.Data.DataRowBuilder rb) :
                    base(rb)
            {

                this.itemTable = ((ItemDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

            public int ItemID
            {
                get
                {
                    return ((int)(this[this.itemTable.ItemIDColumn]));
                }
                set
                {
                    this[this.itemTable.ItemIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentItemID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.itemTable.ParentItemIDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentItemID\' in table \'Item\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemTable.ParentItemIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ItemTypeID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.itemTable.ItemTypeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ItemTypeID\' in table \'Item\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemTable.ItemTypeIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LinkedToItemID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.itemTable.LinkedToItemIDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinkedToItemID\' in table \'Item\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemTable.LinkedToItemIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Folder
            {
                get
                {
                    try
                    {
                        return ((bool)(this[this.itemTable.FolderColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Folder\' in table \'Item\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemTable.FolderColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwnerItem
            {
                get
                {
                    try
                    {
                        return ((bool)(this[this.itemTable.IsOwnerItemColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsOwnerItem\' in table \'Item\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemTable.IsOwnerItemColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DefaultOrder
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.itemTable.DefaultOrderColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'DefaultOrder\' in table \'Item\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemTable.DefaultOrderColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Summary
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.itemTable.SummaryColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Summary\' in table \'Item\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemTable.SummaryColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Content
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.itemTable.ContentColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Content\' in table \'Item\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemTable.ContentColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ContentText
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.itemTable.ContentTextColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ContentText\' in table \'Item\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemTable.ContentTextColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Tag
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.itemTable.TagColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Tag\' in table \'Item\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemTable.TagColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ContextID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.itemTable.ContextIDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ContextID\' in table \'Item\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.itemTable.ContextIDColumn] = value;
                }
            }
        }
    }

#pragma warning restore 1591
}
