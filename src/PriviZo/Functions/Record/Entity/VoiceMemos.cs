/*
 * Holds the metadata of one voice memo as a plain object whose properties map one-to-one onto
 * private fields. Most properties can be read and written freely, without validation. Path,
 * CreateDate and FileName have only getters, so code outside the class can read them but cannot
 * assign them.
 */
using System;

namespace PriviZo.Functions.Record.Entity
{
	public class VoiceMemos
    {
        private int pk;
        /// <summary>
        /// The numeric preset and LabelPresetText are set separately, and nothing here keeps them
        /// consistent, so a caller that changes one must update the other itself.
        /// </summary>
        private int labelPreset;
        private double duration;
        private System.DateTime date;
        private String path;
        private String customLabel;
        private System.DateTime createDate;
        private String labelPresetText;
        private String fileName;
        /// <summary>
        /// The size is kept as text, so no arithmetic or unit conversion happens here.
        /// </summary>
        private String fileSize;
        public int Pk {
			get {
				return this.pk;
			}
            set {
				this.pk = value;
			}
        }
        public int LabelPreset {
			get {
				return this.labelPreset;
			}
            set {
				this.labelPreset = value;
			}
        }
        public double Duration {
			get {
				return this.duration;
			}
            set {
				this.duration = value;
			}
        }
        public System.DateTime Date {
			get {
				return this.date;
			}
            set {
				this.date = value;
			}
        }
        public String Path {
			get {
				return this.path;
			}
        }
        public String CustomLabel {
			get {
				return this.customLabel;
			}
            set {
				this.customLabel = value;
			}
        }
        public String LabelPresetText {
			get {
				return this.labelPresetText;
			}
            set {
				this.labelPresetText = value;
			}
        }
        public System.DateTime CreateDate {
			get {
				return this.createDate;
			}
        }
        public String FileSize {
			get {
				return this.fileSize;
			}
            set {
				this.fileSize = value;
			}
        }
        public String FileName {
			get {
				return this.fileName;
			}
        }
	}
}
