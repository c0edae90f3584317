/*
 * Puts license checks in front of licensed features. Features builds one object per feature area
 * from the same AppOptions and returns them through its overridden properties. Each area pairs a
 * Can method, which asks App.LicenseChecker, with a Handle method. The Handle method returns true
 * when the action is allowed. Otherwise it shows a LicenseMsgForm explaining the limit and returns
 * false. Callers can use the Can method to test quietly and call the Handle method right before
 * acting.
 */
using System;
using Drabetro.TaskMerlin.App;

namespace Drabetro.TaskMerlin
{
    public class Features : DBCptFeatures
    {
        FeatureItem item;
        FeatureCustomTypes customTypes;
        FeatureInterfaceActor actor;
        public override FeatureInterfaceItem Item { get { return item; } }
        public override FeatureInterfaceCustomTypes CustomTypes { get { return customTypes; } }
        public override FeatureInterfaceActor Actor { get { return actor; } }

        /// <summary>
        /// All three objects are created here and never replaced, so the properties return non-null
        /// values once construction finishes.
        /// </summary>
        public Features(AppOptions options)
        {
            item = new FeatureItem(options);
            customTypes = new FeatureCustomTypes(options);
            actor = new FeatureActor(options);
        }
    }

    public class FeatureItem : FeatureInterfaceItem
    {
        private AppOptions Options;
        public FeatureItem(AppOptions options) { Options = options; }
        /// <summary>
        /// The answer depends on Options.TMReg, so it follows the registration data held by the
        /// options passed to the constructor.
        /// </summary>
        public override bool CanUpdate() { return App.LicenseChecker.CanUpdate(Options.TMReg); }
        public override bool HandleUpdate()
        {
            // Handle calls the matching Can method, so the two always agree; the message appears
            // only when permission is refused.
            if (CanUpdate()) return true;
            LicenseMsgForm.Display(Options, "Your evaluation period has ended. Purchasing a license is required to create new items.");
            return false;
        }
    }

    public class FeatureCustomTypes : FeatureInterfaceCustomTypes
    {
        private AppOptions Options;
        public FeatureCustomTypes(AppOptions options) { Options = options; }
        public override bool CanAddCustomTypes(AttributeCptLayer layer)
        {
            // Context-class layers are always allowed, which lets trial users customize Context
            // types; every other attribute class depends on the license check.
            if (layer.AttributeClass == DBAttributeClass.Context) return true;
            return App.LicenseChecker.CanAddCustomTypes;
        }
        public override bool HandleAddCustomTypes(AttributeCptLayer layer)
        {
            if (CanAddCustomTypes(layer)) return true;
            LicenseMsgForm.Display(Options, "Full Type customization is available to licensed users (note: Context Type customization is available during the Trial Period).");
            return false;
        }
    }

    public class FeatureActor : FeatureInterfaceActor
    {
        private AppOptions Options;
        public FeatureActor(AppOptions options) { Options = options; }
        /// <summary>
        /// Unlike the other Can methods here, this one reads LicenseChecker.bqc rather than a
        /// property named after the feature.
        /// </summary>
        public override bool CanManagePermissions() { return App.LicenseChecker.bqc; }
        public override bool HandleManagePermissions()
        {
            if (CanManagePermissions()) return true;
            LicenseMsgForm.Display(Options, "Managing user permission templates is available to TaskMerlin Professional Edition users.");
            return false;
        }
        public override bool CanSetPassword() { return App.LicenseChecker.CanSetPassword; }
        public override bool HandleSetPassword()
        {
            if (CanSetPassword()) return true;
            LicenseMsgForm.Display(Options, "Setting and changing of passwords is available to licensed users.");
            return false;
        }

        public override bool CanReplicate() { return App.LicenseChecker.CanReplicate; }
        public override bool HandleReplicate()
        {
            if (CanReplicate()) return true;
            LicenseMsgForm.Display(Options, "User configuration replication is available to TaskMerlin Professional Edition users.");
            return false;
        }
    }

}
