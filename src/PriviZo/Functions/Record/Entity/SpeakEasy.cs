/*
 * Holds the metadata of one recorded item as a plain mutable object. Each property reads or writes
 * its own private field directly, with no validation, events or cross-field checks, so any value,
 * null included, is stored exactly as given. No call order is required between the properties.
 */
using System;
using System.Drawing;

namespace PriviZo.Functions.Record.Entity
{		
	public class SpeakEasy
    {	
		private int pk;
		private String title;
		private String audioFileName;
		private String size;
		private String category;
		private String comments;
		private Double length;
		private int playCount;
		/// <summary>
		/// Until it is set, this field is DateTime.MinValue, the default for a DateTime field.
		/// </summary>
		private DateTime createDate;
		private int location;
		/// <summary>
		/// The setter keeps the Image reference it is given; this class neither copies nor disposes
		/// the image.
		/// </summary>
		private Image image;
		private String path;
		/// <summary>
		/// Until it is set, this field is PXL, because an enum field starts at zero.
		/// </summary>
		private SpeakEasy.InstallType currentInstallType;		
		public int Pk {
			get {
				return this.pk;
			}
			set {
				this.pk = value;
			}
		}
		public String Title {
			get {
				return this.title;
			}
			set {
				this.title = value;
			}
		}
		public String AudioFileName {
			get {
				return this.audioFileName;
			}
			set {
				this.audioFileName = value;
			}
		}
		public String Size {
			get {
				return this.size;
			}
			set {
				this.size = value;
			}
		}
		public String Category {
			get {
				return this.category;
			}
			set {
				this.category = value;
			}
		}
		public String Comments {
			get {
				return this.comments;
			}
			set {
				this.comments = value;
			}
		}
		public Double Length {
			get {
				return this.length;
			}
			set {
				this.length = value;
			}
		}
		public int PlayCount {
			get {
				return this.playCount;
			}
			set {
				this.playCount = value;
			}
		}
		public DateTime CreateDate {
			get {
				return this.createDate;
			}
			set {
				this.createDate = value;
			}
		}
		public int Location {
			get {
				return this.location;
			}
			set {
				this.location = value;
			}
		}
		public Image Image {
			get {
				return this.image;
			}
			set {
				this.image = value;
			}
		}
		public String Path {
			get {
				return this.path;
			}
			set {
				this.path = value;
			}
		}
    
		public SpeakEasy.InstallType CurrentInstallType {
			get {
				return this.currentInstallType;
			}
			set {
				this.currentInstallType = value;
			}
		}
    
		/// <summary>
		/// The members get the implicit values 0 and 1 in declaration order, which makes PXL the
		/// value of an unset install type.
		/// </summary>
		public enum InstallType  {
			
			PXL,
			
			IPA,
		}		
	}
}
