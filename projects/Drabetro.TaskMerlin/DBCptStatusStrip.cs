/*
 * Abstract base that holds a StatusStrip and a DBCptLayers given at construction; disposing with
 * disposing true clears both references before base disposal, and Refresh repaints the strip.
 */
using System.Windows.Forms;
using System.Data.OleDb;

namespace Drabetro.TaskMerlin {
	public abstract class DBCptStatusStrip : CptControl {
		public System.Windows.Forms.StatusStrip StatusStrip;
		public DBCptLayers DBLayers;
		public DBCptStatusStrip(DBCptLayers dbLayers, StatusStrip statusStrip) {
			this.DBLayers = dbLayers;
			this.StatusStrip = statusStrip;
		}
		protected override void Dispose( bool disposing ) {
			if(disposing) {
				this.DBLayers = null;
				this.StatusStrip = null;
			}
			base.Dispose(disposing);
		}
		public void Refresh() {
			this.StatusStrip.Refresh();
		}


	}

}
