namespace Drabetro.Riverview.Design
{
	using System;

	using System.Drawing;
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms.Design;
	using Drabetro.Dalvidex;


	internal class PropertyPaneDesigner : DocumentDesigner
	{
		private IDesignerHost desHost = null;

		public PropertyPaneDesigner()
		{
		}

		
		private void HostLoadComplete(object sender, EventArgs e)
		{
			IDesignerHost desHost = (IDesignerHost)sender;

			// detach the event handler so it only runs once
			desHost.LoadComplete -= new EventHandler(HostLoadComplete);

			// get the toolbox service and add the toolbox item
			IToolboxService tbSvc = (IToolboxService)GetService(typeof(IToolboxService));

			Type type = desHost.RootComponent.GetType();
			// Only shared panes and their subclasses get a toolbox entry; other root component
			// types are not added.
			if( tbSvc != null && ( type.Equals( typeof(SharedPropertyPane) ) || type.IsSubclassOf( typeof(SharedPropertyPane) ) ) ) 
			{
				// assign properties to the toolbox item
				string strType = desHost.RootComponentClassName;
				
				ToolboxItem tbItem = new ToolboxItem();
				tbItem.TypeName = strType;
				
				// extract the display name from the namespace-qualified classname
				int ilastIndex = strType.LastIndexOf('.');
				// A class name with no namespace has no dot, so the whole name becomes the display
				// name.
				if (ilastIndex != -1)
				{
					tbItem.DisplayName = strType.Substring(ilastIndex + 1);
				}
				else
				{
					tbItem.DisplayName = strType;
				}
				// The bitmap is looked up as "<DisplayName>.bmp" in the resources of that type.
				tbItem.Bitmap = GetToolbarBitmap(Type.GetType(strType), tbItem.DisplayName);

				// The item is locked before it is compared with, removed from or added to the
				// toolbox.
				tbItem.Lock();
			
				// replace the item if it already exists
				
				if (tbSvc.GetToolboxItems().Contains(tbItem))
					tbSvc.RemoveToolboxItem(tbItem, "PropertyPanes");
					
				// Linking the item to this host lets the toolbox tie it to the designer that
				// created it.
				tbSvc.AddLinkedToolboxItem(tbItem, "PropertyPanes", desHost);
			}
		}

		// Gets a bitmap for the new shared pane's toolbox icon
		private Bitmap GetToolbarBitmap(System.Type type, string bitmapName)
		{
			Bitmap b;
			try 
			{
				// Any failure, such as a missing resource, falls through to the generic
				// PropertyPane bitmap.
				b = new Bitmap(type, bitmapName+".bmp");
			}
			catch (Exception)
			{
				b = new Bitmap(typeof(PropertyPane), "PropertyPane.bmp");	// by default use the bitmap for the generic PropertyPane
			}

			// Pure green pixels (0,255,0) in either bitmap become transparent.
			b.MakeTransparent(Color.FromArgb(0,255,0));

			return b;
		}
	
		/// <summary>
		/// Initializes the designer and attaches it to the specified component.
		/// </summary>
		/// <param name="component">The component the designer is attaching to.</param>
		/// <remarks> 
		/// Throws an exception if the component is null or does not descend from PropertyPane.
		/// </remarks>
		public override void Initialize(IComponent component)
		{
			// The base class is initialized before the null and type checks run.
			base.Initialize(component);

			if (component == null)
			{
				throw new ArgumentNullException("component");
			}

			if ( !(component is PropertyPane) )
			{
				throw new ArgumentException(
					"PropertyPaneRootDesigner can only provide design-time services for " +
					"classes that descend from PropertyPane.  " +
					"'" + component.GetType().FullName + "' does not descend from PropertyPane.",
					"component");
			}

			// get the designer host and add the onload event handler
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			// it may not be there, so check for null
			if (host != null)
			{
				// The toolbox item can only be built once loading finishes, when RootComponent and
				// RootComponentClassName are available.
				host.LoadComplete += new EventHandler(HostLoadComplete);
			}

		}


		private IDesignerHost DesHost
		{
			get
			{
				if (this.desHost == null)
				{
					this.desHost = (IDesignerHost) this.GetService(typeof(IDesignerHost));
				}

				return this.desHost;
			}
		}

	}
}
