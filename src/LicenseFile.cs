/*
 * Decides whether the application is licensed by matching a license file's text against an ID
 * encrypted with a key derived from the product name. A license file on a USB drive is matched
 * against that drive's hardware serial, and a copy under the License folder is matched against the
 * serials of attached drives. A file beside the executable is matched against a 16-character
 * machine ID built from a volume serial and the processor ID. Drives are found through WMI
 * partition mappings, and valid dongle files are copied between the drive and the License folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

namespace StarProLite
{
	public class LicenseFile
	{
		/// <summary>
		/// Checks run in order and the first success returns true. If no local file exists and
		/// bPrompt is true, ImportLicenseDlg is shown with the machine ID and, on OK, the whole
		/// check repeats; while the file stays absent, each OK shows the dialog again.
		/// </summary>
		public static bool IsValid(bool bPrompt)
		{
			string strFileNoPath = string.Format("{0}.msp", Application.ProductName.ToLower());
			string strFile = string.Format("{0}\\{1}", Application.StartupPath, strFileNoPath);
			// CheckDongle runs only when no drive carries a valid license file.
			if (IsDongleFound(strFileNoPath) || CheckDongle(strFileNoPath))
			{
				return true;
			}

			string strUniqueID = GetUniqueID();
            if (File.Exists(strFile))
			{
				return CheckLicense(strFile, strUniqueID);
			}
            else if (bPrompt)
			{
				ImportLicenseDlg dlg = new ImportLicenseDlg(strUniqueID);
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					return IsValid(bPrompt);
				}
			}

			return false;
		}

		/// <summary>
		/// The key is the Base64 of the lowercase ASCII product name plus a fixed suffix. The file
		/// must equal the Base64 ciphertext exactly, so any extra whitespace or a trailing newline
		/// in the file fails the match.
		/// </summary>
		private static bool CheckLicense(string strFile, string strDeviceID)
		{
			string strKey = System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(Application.ProductName.ToLower()));
            string strKeyCode = File.ReadAllText(strFile);
            string strEncrpyt = EncryptString128Bit(strDeviceID, strKey + "LICENSE_KEY_SALT_PLACEHOLDER");
            return strKeyCode == strEncrpyt;
		}

		/// <summary>
		/// Walks every logical-disk-to-partition mapping. The first drive whose license file
		/// validates against its own USB serial has the file copied into the License folder, where
		/// CheckDongle can find it later.
		/// </summary>
		public static bool IsDongleFound(string strName)
		{
			ManagementObjectSearcher diskQuery = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDiskToPartition");
			foreach (ManagementObject dsk in diskQuery.Get())
			{
				// For a Dependent value like Win32_LogicalDisk.DeviceID="E:" this yields E:, so
				// the file checked is E:\starprolite.msp.
				string strDrive = ParseValue(dsk["Dependent"].ToString());
				string strFile = string.Format("{0}\\{1}", strDrive, strName);
                if (File.Exists(strFile))
				{
					string strSerial = GetDongleSerial(strDrive);
					// An empty serial means the drive is not a USB disk, so it is skipped.
					if (strSerial != "" && CheckLicense(strFile, strSerial))
					{
						string strFolder = string.Format("{0}\\License", Application.StartupPath);
                        if (!Directory.Exists(strFolder))
                        {
                            Directory.CreateDirectory(strFolder);
                        }
						CopyLicense(strName, strDrive, strFolder);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Used in both directions: the license file is overwritten at the target, while
		/// autorun.inf and usb.ico are copied only when missing. All errors are swallowed, so a
		/// failed copy never changes the caller's result.
		/// </summary>
		private static void CopyLicense(string strName, string strSource, string strTarget)
		{
			try
			{
				string strFile = string.Format("{0}\\{1}", strSource, strName);
				string strNewFile = string.Format("{0}\\{1}", strTarget, strName);
                if (File.Exists(strFile))
                {
                    File.Copy(strFile, strNewFile, true);
                }

				strName = "autorun.inf";
				strFile = string.Format("{0}\\{1}", strSource, strName);
				strNewFile = string.Format("{0}\\{1}", strTarget, strName);
				if (File.Exists(strFile) && !File.Exists(strNewFile))
				{
					File.Copy(strFile, strNewFile);
				}

                strName = "usb.ico";
                strFile = string.Format("{0}\\{1}", strSource, strName);
                strNewFile = string.Format("{0}\\{1}", strTarget, strName);
                if (File.Exists(strFile) && !File.Exists(strNewFile))
                {
                    File.Copy(strFile, strNewFile);
                }
			}
            catch
            {
            }
		}

		/// <summary>
		/// Validates the License folder copy against each drive's serial. On the first match, the
		/// file is copied back onto that drive.
		/// </summary>
		public static bool CheckDongle(string strName)
		{
			string strFolder = string.Format("{0}\\License", Application.StartupPath);
			string strFile = string.Format("{0}\\{1}", strFolder, strName);
            if (File.Exists(strFile))
			{
				ManagementObjectSearcher diskQuery = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDiskToPartition");
				foreach (ManagementObject dsk in diskQuery.Get())
				{
					string strDrive = ParseValue(dsk["Dependent"].ToString());
					string strSerial = GetDongleSerial(strDrive);
					if (strSerial != "" && CheckLicense(strFile, strSerial))
					{
						CopyLicense(strName, strFolder, strDrive);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Builds a 16-character ID from up to 8 characters of GetHddId plus the tail of the
		/// processor ID, padded with '0'. For example, 1A2B3C4D and a processor ID of BFEBFBFF36A9
		/// give 1A2B3C4DFBFF36A9.
		/// </summary>
		private static string GetUniqueID()
		{
			string strID = GetHddId();
            if (strID.Length > 8)
            {
                strID = strID.Substring(0, 8);
            }
			string strCpu = GetCpuId();
            int nLen = 16 - strID.Length;
            if (strCpu.Length > nLen)
            {
                strCpu = strCpu.Substring(strCpu.Length - nLen);
            }
			string strKey = string.Format("{0}{1}", strID, strCpu);
			// Pads only when both parts are short: 1234 and 56789A give 123456789A000000.
			if (strKey.Length < 16)
			{
				for (int i = strKey.Length; i < 16; i++)
				{
					strKey += "0";
				}
			}
			return strKey;
		}

		/// <summary> 
		/// Returns the volume serial number of the first ready drive,
		/// or the CPU id when it cannot be read.
		/// </summary>
		/// <returns> Unique hardware ID </returns>
		private static string GetHddId()
		{
			//find the first ready drive
			string osDrive = "";
			// Stays empty when any WMI step throws, which makes the method fall back to the
			// processor ID.
			string strHardDiskID = "";
			try
			{
                DriveInfo[] drives = DriveInfo.GetDrives();
                foreach (DriveInfo d in drives)
				{
					// Takes the first ready drive in DriveInfo order, which need not be the system
					// drive.
					if (d.IsReady)
					{
						osDrive = d.RootDirectory.ToString();
						break;
					}
				}
                // A root of C:\ becomes C, so the query below uses deviceid "C:".
                if (osDrive.EndsWith(":\\"))
                {
                    osDrive = osDrive.Substring(0, osDrive.IndexOf(":"));
                }

				//get serial for the partition
				ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + osDrive + ":\"");
				disk.Get();
				strHardDiskID = disk["VolumeSerialNumber"].ToString();
                disk.Dispose();
			}
            catch
            {
            }

            if (strHardDiskID == "")
            {
                return GetCpuId();
            }
            return strHardDiskID;
		}

		private static string GetCpuId()
		{
			//Uses first CPU identifier available
			string strCpuID = "";
			try
			{
				ManagementClass mc = new ManagementClass("win32_processor");
				ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject p in moc)
                {
                    if (p.Properties["ProcessorID"] != null)
                    {
                        // Zeros are removed from the processor ID, and the first processor giving
                        // a non-empty value wins.
                        strCpuID = p.Properties["ProcessorID"].Value.ToString().Replace("0", "");
                    }
                    p.Dispose();
                    if (strCpuID != "")
                    {
                        break;
                    }
                }
			}
			catch
			{
			}
            // A fixed 16-character value is returned when no processor ID could be read, so the
            // result is never empty.
            if (strCpuID == "")
            {
                return "01234567MSP10827";
            }
            return strCpuID;
		}

		/// <summary>
		/// Maps a drive letter to its physical disk and returns the USB serial, or an empty string
		/// when the drive is unmapped or not on a USB interface.
		/// </summary>
		private static string GetDongleSerial(string strDrive)
		{
			ManagementObjectSearcher diskQuery = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDiskToPartition");
			foreach (ManagementObject dsk in diskQuery.Get())
			{
				if (ParseValue(dsk["Dependent"].ToString()) == strDrive)
				{
					string[] disks = ParseValue(dsk["Antecedent"].ToString()).Split(',');
					// An Antecedent of Disk #1, Partition #0 splits to Disk #1, and dropping its
					// first six characters leaves 1.
					string strDeviceNo = disks[0].Remove(0, 6).Trim();
					ManagementObjectSearcher diskDriveQuery = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
					foreach (ManagementObject dr in diskDriveQuery.Get())
					{
						if (dr["Name"].ToString() == @"\\.\PHYSICALDRIVE" + strDeviceNo
							& dr["InterfaceType"].ToString() == "USB")
						{
							// A PNPDeviceID of USBSTOR\DISK&VEN_X&PROD_Y\ABC123&0 gives the last
							// segment ABC123&0, and the text before the first '&' is ABC123.
							string[] disk = dr["PNPDeviceID"].ToString().Split('\\');
							string[] key = disk[disk.Length - 1].Split('&');
							return key[0];
						}
					}
				}
			}

			return "";
		}

		/// <summary>
		/// Returns the text between the first two double quotes, so the input is expected to
		/// contain a quoted segment.
		/// </summary>
		private static string ParseValue(string strValue)
		{
			int nStart = strValue.IndexOf("\"");
			int nEnd = strValue.IndexOf("\"", nStart + 1);
			return strValue.Substring(nStart + 1, nEnd - nStart - 1);
		}

		/// <summary>
		/// The same input always gives the same output, because the key and the 16-byte IV are both
		/// fixed; CheckLicense relies on this to compare strings.
		/// </summary>
		private static string EncryptString128Bit(string vstrTextToBeEncrypted, string vstrEncryptionKey)
		{
			byte[] bytValue;
			byte[] bytKey;
			byte[] bytEncoded = null;
			byte[] bytIV = { 121, 241, 10, 1, 132, 74, 11, 39, 255, 91, 45, 78, 14, 211, 22, 62 };
			int intLength;
			int intRemaining;
			String strTempKey = String.Empty;
			System.IO.MemoryStream objMemStrm = new System.IO.MemoryStream();

			vstrTextToBeEncrypted = StripNullCharacters(vstrTextToBeEncrypted);

			// Characters outside ASCII become '?' before encryption.
			bytValue = System.Text.Encoding.ASCII.GetBytes(vstrTextToBeEncrypted.ToCharArray());

			// The key is cut or padded with 'X' to 32 characters, giving a 256-bit key; a
			// 20-character key gets 12 X's.
			intLength = vstrEncryptionKey.Length;

			if (intLength >= 32)
			{
				vstrEncryptionKey = vstrEncryptionKey.Substring(0, 32);
			}
			else
			{
				intLength = vstrEncryptionKey.Length;
				intRemaining = 32 - intLength;
				strTempKey = String.Empty;
                for (int i = 0; i < intRemaining; i++)
                {
                    strTempKey += "X";
                }
				vstrEncryptionKey += strTempKey;
			}

			bytKey = System.Text.Encoding.ASCII.GetBytes(vstrEncryptionKey.ToCharArray());

			RijndaelManaged objRJ = new System.Security.Cryptography.RijndaelManaged();

			try
			{
				CryptoStream objCryptoStream = new CryptoStream(objMemStrm,
											   objRJ.CreateEncryptor(bytKey, bytIV),
											   CryptoStreamMode.Write);
				objCryptoStream.Write(bytValue, 0, bytValue.Length);
				// Writes the padded final block into the memory stream before its bytes are read.
				objCryptoStream.FlushFinalBlock();
				bytEncoded = objMemStrm.ToArray();
                objMemStrm.Close();
				objCryptoStream.Close();
			}
            catch
            {
            }
			return Convert.ToBase64String(bytEncoded);
		}

		/// <summary>
		/// The search starts at index 1, so a string with no NUL after its first character is
		/// returned unchanged.
		/// </summary>
		private static string StripNullCharacters(string vstrStringWithNulls)
		{
			int intPosition = 1;
			string functionReturnValue = vstrStringWithNulls;

			while (intPosition > 0)
			{
				intPosition = vstrStringWithNulls.IndexOf('\0', intPosition);

                if (intPosition > 0)
                {
                    functionReturnValue = functionReturnValue.Substring(0, intPosition - 1) + functionReturnValue.Substring(functionReturnValue.Length - intPosition);
                }

                if (intPosition > functionReturnValue.Length)
                {
                    break;
                }
			}

			return functionReturnValue;
		}

	}
}
