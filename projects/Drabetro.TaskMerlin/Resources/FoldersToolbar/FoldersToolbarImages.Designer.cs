namespace Drabetro.TaskMerlin.Resources.FoldersToolbar;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal class FoldersToolbarImages
{
    private static global::System.Resources.ResourceManager resourceManager;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal FoldersToolbarImages()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (object.ReferenceEquals(resourceManager, null))
            {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Drabetro.TaskMerlin.Resources.FoldersToolbar.FoldersToolbar", typeof(FoldersToolbarImages).Assembly);
                resourceManager = temp;
            }
            return resourceManager;
        }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    internal static global::System.Drawing.Bitmap BinIcon
    {
        get
        {
            object obj = ResourceManager.GetObject("Bin", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap Delete
    {
        get
        {
            object obj = ResourceManager.GetObject("Delete", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap Edit
    {
        get
        {
            object obj = ResourceManager.GetObject("Edit", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap EditWindowIcon
    {
        get
        {
            object obj = ResourceManager.GetObject("EditWindow", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap FindIcon
    {
        get
        {
            object obj = ResourceManager.GetObject("Find", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap NewFolder
    {
        get
        {
            object obj = ResourceManager.GetObject("NewFolder", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap ViewFolders
    {
        get
        {
            object obj = ResourceManager.GetObject("ViewFolders", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
