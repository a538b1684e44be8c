/*
 * Exposes two settings objects to designer-style property editors and writes their values to a
 * settings file. DirectionsOptions holds three axis flags, and its converter joins the enabled
 * ones into a comma-separated string that is also saved whenever the object is shown as text.
 * ReferenceFileOptions holds a reference file path, and RefFileEditor fills it from a file dialog.
 * Its converter saves the path and refreshes the project settings form only when the path differs
 * from the stored value. InitSettingsFile must run before any saving happens, and
 * ReferenceFileOptions also needs it to supply the form.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.IO;

using System.Drawing.Printing;

namespace StarProLite
{
	[TypeConverter(typeof(DirectionsOptionsConverter)), Description("Expand to see the Directions properties.")]
	public class DirectionsOptions
	{
		[System.ComponentModel.DefaultValue(true)]
		public bool dx { get { return directionDx; } set { directionDx = value; } }
		[System.ComponentModel.DefaultValue(true)]
        public bool dy { get { return directionDy; } set { directionDy = value; } }
		[System.ComponentModel.DefaultValue(true)]
		public bool dz { get { return directionDz; } set { directionDz = value; } }

		/// <summary>
		/// These initial values match the DefaultValue attributes, so all three directions start
		/// enabled.
		/// </summary>
		private bool directionDx = true;
        private bool directionDy = true;
		private bool directionDz = true;

		private SettingsFile m_fSettings;

		public void InitSettingsFile(string strFile)
		{
			m_fSettings = new SettingsFile(strFile);
		}

		public void Save(string strDirections)
		{
			// If InitSettingsFile was never called, nothing is written and no error is raised.
			if (m_fSettings != null)
			{
				m_fSettings.SetParam("directions", strDirections);
				m_fSettings.Save();
			}
		}
	}

	public class DirectionsOptionsConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(DirectionsOptions))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Saving here is a side effect of showing the value as text, so it repeats on every
		/// display. For example, dx off with dy and dz on gives "dy,dz". All flags off gives "",
		/// and that empty string is saved too.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is DirectionsOptions)
			{
				DirectionsOptions directions = (DirectionsOptions) value;
				string strDirections = "";
				if (directions.dx)
					strDirections = "dx";

				if (directions.dy)
					strDirections = strDirections + ((strDirections != "") ? "," : "") + "dy";

				if (directions.dz)
					strDirections = strDirections + ((strDirections != "") ? "," : "") + "dz";

				directions.Save(strDirections);

				return strDirections;
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	[TypeConverter(typeof(ReferenceFileOptionsConverter)), Editor(typeof(RefFileEditor), typeof(UITypeEditor)), Description("")]
	public class ReferenceFileOptions
	{
		public string ReferenceFile { get { return refFile; } set { refFile = value; } }

		private string refFile = "";

		private ProjSettingsFrm m_frmProjSettings = null;
		private SettingsFile m_fSettings;

		public void InitSettingsFile(ProjSettingsFrm frmProjSettings, string strFile)
		{
			m_frmProjSettings = frmProjSettings;

			m_fSettings = new SettingsFile(strFile);
		}

		public void Save(string strReferenceFile)
		{
			if (m_fSettings != null)
			{
				m_fSettings.SetParam("reference", strReferenceFile);
				m_fSettings.Save();
			}
		}

		public void SaveUnitSettings(string strAngleUnit, string strDistanceUnit)
		{
			if (m_fSettings != null)
			{
				m_fSettings.SetParam("angle_unit", strAngleUnit);
				m_fSettings.SetParam("distance_unit", strDistanceUnit);
				m_fSettings.Save();
			}
		}

		/// <summary>
		/// Compares against the stored "reference" parameter. It reports no change when no settings
		/// file exists, so the converter then never saves or refreshes.
		/// </summary>
		public bool IsChanged(string strReferenceFile)
		{
            if (m_fSettings != null)
            {
                string sVal = m_fSettings.GetParam("reference");
                if (sVal != strReferenceFile)
                    return true;
            }

			return false;
		}

		public string GetProjectName()
		{
			// Relies on InitSettingsFile having supplied the form; before that call the field is
			// null.
			return m_frmProjSettings.GetSelectedProjectName();
		}

		public ProjSettingsFrm GetProjectSettingsFrmInstance()
		{
			return m_frmProjSettings;
		}
	}

	public class ReferenceFileOptionsConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(ReferenceFileOptions))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is ReferenceFileOptions)
			{
				ReferenceFileOptions refFileOptions = (ReferenceFileOptions)value;

				// After a save the stored value equals the current path, so later conversions of
				// the same path skip the save and the view refresh.
				if (refFileOptions.IsChanged(refFileOptions.ReferenceFile))
				{
					refFileOptions.Save(refFileOptions.ReferenceFile);

					// Only the path is passed; the other arguments are given null or empty
					// strings.
					refFileOptions.GetProjectSettingsFrmInstance().UpdateReferenceView(refFileOptions.ReferenceFile, null, "", "", "");

				}

				return refFileOptions.ReferenceFile;
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	// Create a new UITypeEditor.
	public class RefFileEditor : UITypeEditor
	{
		// Indicate that this editor will use a modal dialog box.
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(
			ITypeDescriptorContext context, IServiceProvider provider,object value)
		{
			// If the editor service is missing or the value is not a ReferenceFileOptions, the
			// dialog is skipped and the value is returned unchanged.
			IWindowsFormsEditorService editorService = provider.GetService(
				typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			ReferenceFileOptions currRefFileOptions = value as ReferenceFileOptions;

			if (editorService != null && currRefFileOptions != null)
			{
				OpenFileDialog dlgOpenFile = new OpenFileDialog(); 

				dlgOpenFile.Filter = "RAPID Files (*.rpd)|*.rpd|REF Files (*.ref)|*.ref|All Files (*.*)|*.*";

				if (dlgOpenFile.ShowDialog() == DialogResult.OK)
				{
					string strFile = dlgOpenFile.FileName;

					// Lowercasing makes the check case-insensitive, so "Plan.RPD" yields ".rpd"
					// and is accepted.
					string ext = Path.GetExtension(strFile).ToLowerInvariant();

					if (ext != ".rpd" && ext != ".ref")
					{
						MessageBox.Show("Please browse only for valid files such as RPD and REF files.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						// A rejected file leaves the current path untouched.
						return value;
					}

					if (ext == ".rpd")
					{
						// An .rpd file is replaced by whatever path UpdateReferenceFile returns
						// for the selected project. A .ref file is used as chosen.
						strFile = currRefFileOptions.GetProjectSettingsFrmInstance().UpdateReferenceFile(currRefFileOptions.GetProjectName(), strFile, currRefFileOptions);
					}

					currRefFileOptions.ReferenceFile = strFile;

					// The same object is returned with its path changed. A cancelled dialog falls
					// through and returns the original value.
					return currRefFileOptions;
				}
			}
			return value;
		}
	}
}
