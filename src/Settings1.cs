/*
 * Holds the user-scoped settings as typed properties over ApplicationSettingsBase's string-keyed
 * indexer. Each getter casts the stored object back to its type, and changes persist only when
 * Save is called, as ViewInventory does after the inventory is edited.
 */
namespace PlanForm
{
    /// <summary>
    /// The user's settings: the current plan, the physical disk inventory, the copy programs'
    /// locations and the tool tip and scenario choices.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings1 : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Defaults to empty, so a first run starts without a stored plan.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string xmlplan
        {
            get { return ((string)(this["xmlplan"])); }
            set { this["xmlplan"] = value; }
        }

        /// <summary>
        /// Holds the XML written by ViewInventory's OK button; an empty or whitespace value means
        /// no drives, and that form then starts with an empty grid.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string inventory
        {
            get { return ((string)(this["inventory"])); }
            set { this["inventory"] = value; }
        }

        /// <summary>
        /// Defaults to empty and, like BeyondCompareLocation below, holds nothing until it is set.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RichCopyLocation
        {
            get { return ((string)(this["RichCopyLocation"])); }
            set { this["RichCopyLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BeyondCompareLocation
        {
            get { return ((string)(this["BeyondCompareLocation"])); }
            set { this["BeyondCompareLocation"] = value; }
        }

        /// <summary>
        /// Defaults to true, so tool tips are on until they are switched off.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool tooltips
        {
            get { return ((bool)(this["tooltips"])); }
            set { this["tooltips"] = value; }
        }

        /// <summary>
        /// This and ForceWHS2011 both default to false; nothing here stops both from being true at
        /// once.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ForceWHSV1
        {
            get { return ((bool)(this["ForceWHSV1"])); }
            set { this["ForceWHSV1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ForceWHS2011
        {
            get { return ((bool)(this["ForceWHS2011"])); }
            set { this["ForceWHS2011"] = value; }
        }
    }
}
