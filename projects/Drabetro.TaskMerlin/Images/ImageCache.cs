/*
 * Keeps a 16x16 WinForms ImageList and a GenericImageList filled in step, with every image added
 * to both in the same order through StoreImage. LoadImages first fills slots 0 to 299 with a fixed
 * sequence of reserved library images, padded with blanks. It then appends one image per file
 * named in the XmlImages object given to the constructor, so user images start at index 300. A
 * file that cannot be loaded is replaced by an error icon so that it still takes a slot.
 * TrimImages drops everything past index 299, ClearImages empties both lists, and ReleaseImages
 * does both in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace Drabetro.TaskMerlin.Images
{
	using Library = Drabetro.TaskMerlin.Resources.Library;

	/// <summary>
	///  Manages the <see cref="ImageList"/> used by the outline file.
	/// </summary>
	internal class ImageCache : IDisposable
	{

		#region Private member variables

		/// <summary>
		/// Receives the same images in the same order as image_list, so an index means the same
		/// picture in both collections.
		/// </summary>
		private GenericImageList  image_list_iql;
		private ImageList         image_list;
		/// <summary>
		/// Source of the user image file names. It may be null, in which case AddUserImages loads
		/// nothing, and Dispose(true) sets it to null.
		/// </summary>
		private XmlImages         xml_images;
		/// <summary>
		/// Set by Dispose(bool) whichever argument it gets; once set, both Dispose methods return
		/// at once.
		/// </summary>
		private bool              is_disposed;

		#endregion Private member variables

		#region Public member variables
		/// <summary>
		/// Store all the images in an <see cref="GenericImageList"/> too.
		/// </summary>
		internal GenericImageList GenericImages { get { return image_list_iql; } }
		/// <summary>
		/// Returns null after Dispose(true), because that call clears the field.
		/// </summary>
		internal ImageList ImageList { get { return this.image_list; } }

		#endregion Public member variables

		#region Construction/Destruction

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="xml_images"></param>
		internal ImageCache( XmlImages xml_images )
		{
			this.xml_images = xml_images;
			this.image_list_iql = new GenericImageList();
			this.image_list = new ImageList();
			// 32-bit depth keeps the alpha channel of added images, and the ImageList shows every
			// image at the 16x16 ImageSize whatever its source size.
			this.image_list.ColorDepth = ColorDepth.Depth32Bit;
			this.image_list.ImageSize = new Size( 16, 16 );
			this.image_list.TransparentColor = Color.Transparent;
		}


		/// <summary>
		/// Finaliser.
		/// </summary>
		~ImageCache()
		{
			//Do not re-create Dispose clean-up code here.
			//Calling Dispose(false) is optimal in terms of
			//readability and maintainability.
			Dispose( false );
		}

		/// <summary>
		/// Dispose - called by user.
		/// </summary>
		public void Dispose()
		{
			// The early return makes repeat calls do nothing, so only the first call reaches
			// Dispose(true) and GC.SuppressFinalize.
			if( this.is_disposed )
				return;

			//Take yourself off the Finalization queue
			//to prevent finalization code for this object
			//from executing a second time.
			Dispose( true );
			GC.SuppressFinalize( this );
		}


		/// <summary>
		/// Dispose.
		/// </summary>
		/// <param name="disposing">
		/// Indicates whether the method call comes from a Dispose method
		/// (its value is <c>true</c>) or from a Finalizer
		/// (its value is false).
		/// </param>
		protected virtual void Dispose( bool disposing )
		{
			if( this.is_disposed)
				return;

			// Managed objects are touched only on the Dispose() path; on the finaliser path only
			// the flag is set, since other managed objects may already have been finalised.
			if( disposing == true )
			{
				// Free other state (managed objects).
				this.image_list.Dispose();

				// After this, any method that adds, counts or removes images through image_list
				// throws NullReferenceException, so the cache cannot be reused once disposed.
				this.image_list = null;
				this.xml_images = null;

			}//end_if

			this.is_disposed = true;
			return;
		}//Dispose
		#endregion Construction/Destruction

		#region Private

		/// <summary>
		/// Add the Bitmap to our image list.
		/// </summary>
		/// <param name="bm">
		/// image to add.
		/// </param>
		private void AddImage( Bitmap bm )
		{
			this.StoreImage( bm );
		}//AddImage


		/// <summary>
		/// Add the icon to our image list.
		/// Note that Icon and Bitmap do not derive from any common base class
		/// so we cannot overload this method.
		/// </summary>
		/// <param name="icon">
		/// image to add.
		/// </param>
		private void AddImage( Icon icon )
		{
			// The icon is converted to a Bitmap so both overloads end in the same StoreImage path.
			this.StoreImage( icon.ToBitmap() );
		}//AddImage


		/// <summary>
		/// Add image to the ImageList.
		/// </summary>
		/// <param name="image"></param>
		private void StoreImage( Image image )
		{
			// Adding to both collections in one call keeps their counts and indices equal, which
			// TrimImages and the index scheme depend on.
			this.image_list_iql.Add( image );
			this.image_list.Images.Add( image );
		}//StoreImage
		#endregion Private

		#region Initialisation

		/// <summary>
		/// Load the reserved images and the outline file images.
		/// </summary>
		internal void LoadImages()
		{
			// The order matters: reserved images must fill indices 0 to 299 before user images are
			// appended from index 300 on.
			this.AddBuiltInImages();
			this.AddUserImages();
		}


		/// <summary>
		/// Remove the outline file images, then clear all images.
		/// </summary>
		internal void ReleaseImages()
		{
			// TrimImages first removes the user images from index 300 onward, then ClearImages
			// empties both lists. Afterwards LoadImages rebuilds everything from index 0.
			this.TrimImages();
			this.ClearImages();
		}


		/// <summary>
		/// Initialise the reserved images.
		/// </summary>
		internal void AddBuiltInImages()
		{
			// Returns if the list already holds anything, so reserved images are only ever added
			// to an empty list and are not duplicated. After ClearImages or ReleaseImages the list
			// is empty and this runs in full.
			if( this.image_list.Images.Count > 0 )
				return;

			/**************************************
			 * *** ALWAYS READD AT THE END!!! *****
			 *  THE ORDER IS IMPORTANT			  
			 * ************************************/
			this.AddImage( Library.Library.Blank );				//0
			this.AddImage( Library.Library.VisualBlank );			//1
			this.AddImage( Library.Library.Category );				//2
			this.AddImage( Library.Library.Separator );			//3
			this.AddImage( Library.Library.Application );			//4
			this.AddImage( Library.Library.Smiley );           	//5
			this.AddImage( Library.Library.Aristotle );        	//6
			this.AddImage( Library.Library.PalmTree );         	//7
			this.AddImage( Library.Library.Sun );              	//8
			this.AddImage( Library.Library.Snowflake );        	//9
			this.AddImage( Library.Library.SoccerBall );       	//10
			this.AddImage( Library.Library.Fractal );          	//11
			this.AddImage( Library.Library.Tree );             	//12
			this.AddImage( Library.Library.Moon );             	//13
			this.AddImage( Library.Library.Cherry );           	//14
			this.AddImage( Library.Library.Snowman );          	//15
			this.AddImage( Library.Library.Car );              	//16
			this.AddImage( Library.Library.Knight );           	//17
			this.AddImage( Library.Library.Penguin );          	//18
			this.AddImage( Library.Library.Alien );            	//19
			this.AddImage( Library.Library.Parthenon );        	//20
			this.AddImage( Library.Library.Diamond );          	//21
			this.AddImage( Library.Library.Guitar );           	//22
			this.AddImage( Library.Library.Palette );          	//23
			this.AddImage( Library.Library.Die );              	//24
			this.AddImage( Library.Library.Person1 );          	//25
			this.AddImage( Library.Library.Person2 );          	//26
			this.AddImage( Library.Library.Person3 );          	//27
			this.AddImage( Library.Library.Person4 );          	//28
			this.AddImage( Library.Library.Person5 );          	//29
			this.AddImage( Library.Library.Person6 );          	//30
			this.AddImage( Library.Library.Person7 );          	//31
			this.AddImage( Library.Library.Person8 );          	//32
			this.AddImage( Library.Library.Person9 );          	//33
			this.AddImage( Library.Library.Person10 );         	//34
			this.AddImage( Library.Library.Person11 );         	//35
			this.AddImage( Library.Library.Person12 );         	//36
			this.AddImage( Library.Library.Person13 );         	//37
			this.AddImage( Library.Library.Person14 );         	//38
			this.AddImage( Library.Library.Person15 );         	//39
			this.AddImage( Library.Library.Person16 );         	//40
			this.AddImage( Library.Library.Person17 );         	//41
			this.AddImage( Library.Library.Person18 );         	//42
			this.AddImage( Library.Library.Person19 );         	//43
			this.AddImage( Library.Library.Person20 );         	//44
			this.AddImage( Library.Library.Apple );            	//45
			this.AddImage( Library.Library.Church );           	//46
			this.AddImage( Library.Library.Cocktail );         	//47
			this.AddImage( Library.Library.Molecule );         	//48
			this.AddImage( Library.Library.Dictionary );       	//49
			this.AddImage( Library.Library.CheckeredFlag );    	//50
			this.AddImage( Library.Library.Goblet );           	//51
			this.AddImage( Library.Library.Headphones );       	//52
			this.AddImage( Library.Library.PowerDrill );       	//53
			this.AddImage( Library.Library.Radio );            	//54
			this.AddImage( Library.Library.TennisBall );       	//55
			this.AddImage( Library.Library.YinYang );          	//56
			this.AddImage( Library.Library.Television );       	//57
			this.AddImage( Library.Library.Gear );             	//58
			this.AddImage( Library.Library.FolderOpen );       	//59
			this.AddImage( Library.Library.Filter );           	//60
			this.AddImage( Library.Library.CheckBlack );       	//61
			this.AddImage( Library.Library.IDCard );           	//62
			this.AddImage( Library.Library.Owner );            	//63
			this.AddImage( Library.Library.Key );              	//64
			this.AddImage( Library.Library.PermissionsFilter );	//65
			this.AddImage( Library.Library.Link );             	//66
			this.AddImage( Library.Library.RedSquareWarning );	//67
			this.AddImage( Library.Library.RedSquareInformation);//68
			this.AddImage( Library.Library.People );			//	69
			this.AddImage( Library.Library.Search );			//	70
			this.AddImage( Library.Library.Male );				//71
			this.AddImage( Library.Library.Female );			//72
			this.AddImage( Library.Library.Reminders );		//		73
			this.AddImage( Library.Library.Inbox );			//74
			this.AddImage( Library.Library.Desktop );			//75
			this.AddImage( Library.Library.ProjectsFolder );	//76
			this.AddImage( Library.Library.RecycleBin );		//		77
			this.AddImage( Library.Library.FilingCabinet );	//78
			this.AddImage( Library.Library.Folder );			//79
			this.AddImage( Library.Library.Project );			//80
			this.AddImage( Library.Library.Task );				//81
			this.AddImage( Library.Library.Pencil );           //82
			this.AddImage( Library.Library.InformationQuote ); //83
			this.AddImage( Library.Library.QuestionMark );		//84
			this.AddImage( Library.Library.LightBulb );		//85
			this.AddImage( Library.Library.Development );		//86
			this.AddImage( Library.Library.GreenBug );			//87
			this.AddImage( Library.Library.GreenPlus );		//88
			this.AddImage( Library.Library.Cogs );				//89
			this.AddImage( Library.Library.WhiteEnvelope );   	//90
			this.AddImage( Library.Library.Calendar12 );   	//91
			this.AddImage( Library.Library.ColoredList );   	//92
			this.AddImage( Library.Library.Silhouette );   	//93

			this.AddImage( Library.Library.ColoredBlocks ); 	//94
			this.AddImage( Library.Library.ShoppingTrolley );  //95
			this.AddImage( Library.Library.YellowTag );        //96
			this.AddImage( Library.Library.Footprint );        //97
			this.AddImage( Library.Library.Flasks );        	//98
			this.AddImage( Library.Library.Beaker ); 			//99
			this.AddImage( Library.Library.OpenBook ); 			// 100
			this.AddImage( Library.Library.RedBook  ); 			// 101
			this.AddImage( Library.Library.MagnifiedBook  ); 		// 102
			this.AddImage( Library.Library.DraftsMan  ); 			// 103
			this.AddImage( Library.Library.Clock  ); 				// 104
			this.AddImage( Library.Library.Megaphone  ); 			// 105
			this.AddImage( Library.Library.BarGraphSheet  ); 		// 106
			this.AddImage( Library.Library.BarGraph  ); 			// 107
			this.AddImage( Library.Library.StarYellow  ); 			// 108
			this.AddImage( Library.Library.QuoteBubble  ); 		// 109
			this.AddImage( Library.Library.PenAndPaper  ); 		// 110
			this.AddImage( Library.Library.Form  ); 				// 111
			this.AddImage( Library.Library.CashRegister  ); 		// 112
			this.AddImage( Library.Library.Telephone  ); 			// 113
			this.AddImage( Library.Library.PC  ); 					// 114
			this.AddImage( Library.Library.OrangeEMail  ); 		// 115
			this.AddImage( Library.Library.Lightning  ); 			// 116
			this.AddImage( Library.Library.MultipleSheets  ); 		// 117
			this.AddImage( Library.Library.RedSquareError  ); 		// 118
																
			/* Task priority icons, etc*/
	 

			this.AddImage( Library.Library.TicketBlue  );		//119
			// The remaining tickets take indices 120 to 126, and each later uncounted line adds
			// one more index. For example, Gauge lands at 164, just before PriorityHighest at 165.
			this.AddImage( Library.Library.TicketGray  );   
			this.AddImage( Library.Library.TicketGreen  );  
			this.AddImage( Library.Library.TicketOrange  ); 
			this.AddImage( Library.Library.TicketPink  );   
			this.AddImage( Library.Library.TicketPurple );  
			this.AddImage( Library.Library.TicketRed  );     
			this.AddImage( Library.Library.TicketYellow  ); 

			this.AddImage( Library.Library.Hourglass  ); 
			this.AddImage( Library.Library.Plain  ); 
			this.AddImage( Library.Library.TickOrange  );   
			this.AddImage( Library.Library.TickRed  ); 
			this.AddImage( Library.Library.TickGreenCircle  );
			this.AddImage( Library.Library.CheckCircle  ); 
			this.AddImage( Library.Library.Hand  ); 
			this.AddImage( Library.Library.RedArrow  );  
			this.AddImage( Library.Library.ClockSmall  ); 
			this.AddImage( Library.Library.RedCross  ); 
			this.AddImage( Library.Library.Scroll  ); 
			this.AddImage( Library.Library.World  ); 
			this.AddImage( Library.Library.Box  ); 
			this.AddImage( Library.Library.LineGraph  ); 
			this.AddImage( Library.Library.Ledger  ); 
			this.AddImage( Library.Library.BeakerSmall  ); 
			this.AddImage( Library.Library.DigitalTimer  ); 
			this.AddImage( Library.Library.WarningSmall  ); 
			this.AddImage( Library.Library.MagnifyingGlass  ); 
			this.AddImage( Library.Library.Objects  ); 
			this.AddImage( Library.Library.Schema  ); 
			this.AddImage( Library.Library.Ruler  ); 
			this.AddImage( Library.Library.Cog  ); 
			this.AddImage( Library.Library.LargeQuestionMark  ); 
			this.AddImage( Library.Library.QuestionMarkGreen  );   
			this.AddImage( Library.Library.QuestionMarkBlue  ); 
			this.AddImage( Library.Library.QuestionMarkPurple );   
			this.AddImage( Library.Library.QuestionMarkOrange );   
			this.AddImage( Library.Library.QuestionMarkRed  );   
			this.AddImage( Library.Library.DotBlue );   
			this.AddImage( Library.Library.DotGray );   
			this.AddImage( Library.Library.DotGreen );   
			this.AddImage( Library.Library.DotOrange );
			this.AddImage( Library.Library.DotPink  ); 
			this.AddImage( Library.Library.DotPurple );   
			this.AddImage( Library.Library.DotRed  ); 
			this.AddImage( Library.Library.DotYellow );   
			this.AddImage(  Library.Library.Gauge);

			this.AddImage(Library.Library.PriorityHighest);				// 165
			this.AddImage(Library.Library.PriorityHigh);				    // 166
			this.AddImage(Library.Library.PriorityMedium);				   // 167
			this.AddImage(Library.Library.PriorityLow);				    // 168
			this.AddImage(Library.Library.PriorityLowest);				// 169

			this.AddImage(Library.Library.Weight);				            // 170

			this.AddImage(Library.Library.Trivial);				        // 171
			this.AddImage(Library.Library.Minor);				        // 172
			this.AddImage(Library.Library.Warning);				        // 173
			this.AddImage(Library.Library.Critical);				        // 174
			this.AddImage(Library.Library.Moderate);				        // 175
			this.AddImage(Library.Library.Extreme);				        // 176

			this.AddImage(Library.Library.MobilePhone);				        // 177
			this.AddImage(Library.Library.Computer);				    // 178
			this.AddImage(Library.Library.Online);				        // 179
			this.AddImage(Library.Library.Home);				        // 180
			this.AddImage(Library.Library.Office);				        // 181

			this.AddImage(Library.Library.Number0Green);				// 182
			this.AddImage(Library.Library.Number1Green);				// 183
			this.AddImage(Library.Library.Number2Green);				// 184
			this.AddImage(Library.Library.Number3Green);				// 185
			this.AddImage(Library.Library.Number4Green);				// 186
			this.AddImage(Library.Library.Number5Green);				// 187
			this.AddImage(Library.Library.Number6Green);				// 188
			this.AddImage(Library.Library.Number7Green);				// 189
			this.AddImage(Library.Library.Number8Green);				// 190
			this.AddImage(Library.Library.Number9Green);				// 191
			this.AddImage(Library.Library.Number10Green);				// 192

			// The stars take 193 to 199, and the run from Feet (200) to CheckBlue (232) follows,
			// giving 233 reserved images in all.
			this.AddImage( Library.Library.StarBlue  ); 
			this.AddImage( Library.Library.StarGray  );   
			this.AddImage( Library.Library.StarGreen  );  
			this.AddImage( Library.Library.StarOrange  ); 
			this.AddImage( Library.Library.StarPink  );   
			this.AddImage( Library.Library.StarPurple );  
			this.AddImage( Library.Library.StarRed  );     

			this.AddImage( Library.Library.Feet  ); 
			this.AddImage( Library.Library.Signpost  ); 
			this.AddImage( Library.Library.Thought  ); 
			this.AddImage( Library.Library.Target  ); 
			this.AddImage( Library.Library.Board  ); 
			this.AddImage( Library.Library.Printer  ); 
			this.AddImage( Library.Library.Thread  ); 
			this.AddImage( Library.Library.Webcam  ); 
			this.AddImage( Library.Library.Wrench  ); 
			this.AddImage( Library.Library.Barcode  ); 
			this.AddImage( Library.Library.Calculator  ); 
			this.AddImage( Library.Library.CD  ); 
			this.AddImage( Library.Library.Certificate  ); 
			this.AddImage( Library.Library.Earth  ); 
			this.AddImage( Library.Library.HardDisk  ); 
			this.AddImage( Library.Library.Heart  ); 
			this.AddImage( Library.Library.Movie  ); 
			this.AddImage( Library.Library.Outbox  ); 
			this.AddImage( Library.Library.Windows  ); 
			this.AddImage( Library.Library.Diary  ); 
			this.AddImage( Library.Library.List  );
			this.AddImage( Library.Library.Money  );
			this.AddImage( Library.Library.Calendar1  );
			this.AddImage( Library.Library.Calendar7  );
			this.AddImage( Library.Library.Calendar31  );
			this.AddImage( Library.Library.Calendar52  );
			this.AddImage( Library.Library.Recur  );
			this.AddImage( Library.Library.Repeat  );
			this.AddImage( Library.Library.TickGreen  );
			this.AddImage( Library.Library.TickBlue  );
			this.AddImage( Library.Library.CheckedBox  );
			this.AddImage( Library.Library.CheckGreen  );
			this.AddImage( Library.Library.CheckBlue  );
			// Pads with Blank until exactly 300 entries, for example 233 reserved images plus 67
			// blanks. This fixed boundary is what AddUserImages and TrimImages test against. New
			// reserved images added at the end replace blanks, so user images never move from
			// index 300.
			while( this.image_list.Images.Count < 300 )
				this.AddImage( Library.Library.Blank);

			// Can only be true when more than 300 reserved images are listed above, since the
			// padding loop stops at 300. The user sees a message box, and the exception then stops
			// loading.
			if( this.image_list.Images.Count > 300 )
			{
				string sErr = "The maximum number of reserved images has been exceeded";
				MessageBox.Show( sErr, "Image Error", MessageBoxButtons.OK, MessageBoxIcon.Error );         
				throw new Exception( sErr );
			}
			return;
		}


		/// <summary>
		/// Clear all the images.
		/// </summary>
		internal void ClearImages()
		{
			// Empties both collections together so their indices stay equal, and the empty-list
			// guard in AddBuiltInImages then allows a full reload.
			this.image_list_iql.Clear();
			this.image_list.Images.Clear();
		}


		/// <summary>
		/// Load the images from the XML file.
		/// </summary>
		internal void AddUserImages()
		{
			// A count above 300 means user images are already present, so they are not appended a
			// second time. With exactly 300 reserved entries the user images are added.
			if( this.image_list.Images.Count > 300 )
				return;

			//Guard against uninitialised XML doc
			//As this is called at startup sometimes without the XML file.
			if( this.xml_images == null )
				return;

			// Files are loaded in list order with one call each. When each call adds one image,
			// the file at position i lands at index 300 + i.
			foreach( ImageFile image_file in this.xml_images.TMImages.ImageFileList )
			{
				this.image_load( image_file.Filename );
			}
			return;
		}
		
		/// <summary>
		/// Load an image from an outline file.
		/// If the image cannot be found add an error icon.
		/// </summary>
		/// <param name="s">
		/// Path to image.
		/// </param>
		private void image_load( string s )
		{
			// The outer handler swallows anything the error-icon fallback below throws, so one bad
			// file never stops the loop in AddUserImages.
			try
			{
				// The count before the attempt lets the catch below tell whether image_list
				// already grew.
				int i_count = this.image_list.Images.Count;
				// If loading or storing throws and image_list did not grow, the RedSquareError
				// icon is added instead. A bad file therefore still takes one slot, and later user
				// images keep their positions.
				try
				{
					Image image = null;
					// An empty file name gets the information icon instead of a load attempt.
					if( s == string.Empty )
					{
						image = Library.Library.RedSquareInformation;
					}
					else
					{
						// Any exception thrown while loading, such as for a missing or unreadable
						// file, goes to the catch below.
						image = Utils.Drawing.LoadImage( s);
					}

					this.StoreImage( image );
				}
				catch
				{
					//image failed to load
					if( i_count == this.image_list.Images.Count )
						this.AddImage(Library.Library.RedSquareError );
				}
			}
			catch
			{//silent fail
			}
		}//image_load



		/// <summary>
		/// Remove any images added when reading in an outline file.
		/// </summary>
		internal void TrimImages()
		{
			// Removes items from the end of each collection separately until 300 remain, keeping
			// the reserved images 0 to 299. Collections with 300 items or fewer are left
			// unchanged.
			while( this.image_list_iql.Count > 300)
				this.image_list_iql.RemoveAt( this.image_list_iql.Count - 1 );

			// Checked on its own count rather than the generic list's, so each collection is
			// trimmed to 300 even if their counts differ.
			while( this.image_list.Images.Count > 300 )
				this.image_list.Images.RemoveAt( this.image_list.Images.Count - 1 );
		}//TrimImages


		#endregion Initialisation
	}//ImageCache
}
