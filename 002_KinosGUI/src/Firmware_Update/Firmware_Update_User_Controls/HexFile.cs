/*
 * Checks firmware and RAM-loader hex files from a package against the MD5 values in a
 * PackageManifest, then splits each accepted file into frames of about 240 bytes kept in static
 * dictionaries keyed by frame index. CheckHexFileCRC matches the file name to a manifest entry and
 * hashes the file with GetMD5HashFromFile. On a match it calls ParseHexFile, which turns each line
 * into bytes through HexLineToByteArray and appends lines to the current frame until the next one
 * no longer fits. Each byte dictionary has a companion dictionary holding how many lines went into
 * each frame, and the cbTwoBaseFiles flag decides whether the single base RAM loader or the two
 * microcontroller RAM loaders are handled. GetFileSize reads the filled dictionaries, so it
 * reports data only after parsing, and ClearAllDictionary is needed to drop frames left over from
 * an earlier package.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    /// <summary>
    /// Only the two-base flag belongs to an instance. All parsed frames live in the static
    /// dictionaries below, so every HexFile instance reads and writes the same data, and results
    /// from one package persist until ClearAllDictionary runs.
    /// </summary>
    public class HexFile
    {
        #region Public Variables

        /// <summary>
        /// Frames of the remote RAM loader file. The key is the frame index, counting up from 0 in
        /// file order, and the value is the packed bytes of consecutive hex lines, up to 240 bytes
        /// per frame; a single line longer than that still forms a frame on its own.
        /// </summary>
        public static Dictionary<int, byte[]> dictRemoteRAM = new Dictionary<int, byte[]>();
        /// <summary>
        /// Uses the same keys as dictRemoteRAM. The value is the number of source lines packed into
        /// that frame, not a count of frames.
        /// </summary>
        public static Dictionary<int, ushort> dictRemoteRAMNumberOfHexFrames = new Dictionary<int, ushort>();
        /// <summary>
        /// Remote firmware frames, filled only from a file whose path contains the manifest's
        /// RemoteFirmware name; the next dictionary holds the matching line counts.
        /// </summary>
        public static Dictionary<int, byte[]> dictRemoteFW = new Dictionary<int, byte[]>();
        public static Dictionary<int, ushort> dictRemoteFWNumberOfHexFrames = new Dictionary<int, ushort>();
        /// <summary>
        /// Base RAM loader frames, filled only when cbTwoBaseFiles is false. When the flag is true,
        /// the two microcontroller dictionaries below are filled instead.
        /// </summary>
        public static Dictionary<int, byte[]> dictBaseRAM = new Dictionary<int, byte[]>();
        public static Dictionary<int, ushort> dictBaseRAMNumberOfHexFrames = new Dictionary<int, ushort>();
        /// <summary>
        /// Frames of the first microcontroller's RAM loader, used when the manifest sets
        /// cbTwoBaseFiles; its line counts sit in the next dictionary under the same keys.
        /// </summary>
        public static Dictionary<int, byte[]> dictBaseµc1RAM = new Dictionary<int, byte[]>();
        public static Dictionary<int, ushort> dictBaseµc1RAMNumberOfHexFrames = new Dictionary<int, ushort>();
        /// <summary>
        /// Frames of the second microcontroller's RAM loader, likewise parsed only with
        /// cbTwoBaseFiles set.
        /// </summary>
        public static Dictionary<int, byte[]> dictBaseµc2RAM = new Dictionary<int, byte[]>();
        public static Dictionary<int, ushort> dictBaseµc2RAMNumberOfHexFrames = new Dictionary<int, ushort>();
        /// <summary>
        /// Base firmware frames. This entry is tested first in CheckHexFileCRC and is filled
        /// regardless of the two-base flag.
        /// </summary>
        public static Dictionary<int, byte[]> dictBaseFW = new Dictionary<int, byte[]>();
        public static Dictionary<int, ushort> dictBaseFWNumberOfHexFrames = new Dictionary<int, ushort>();

        #endregion Public Variables

        #region Private Variables

        /// <summary>
        /// Copied from the manifest's cbTwoBaseFiles at the start of CheckHexFileCRC and
        /// ParseHexFile. True routes base RAM loader work to the two microcontroller entries, and
        /// false routes it to the single BaseRAMLoader entry.
        /// </summary>
        private bool µcTwoBasePresent;

        #endregion Private Variables

        #region Public Method(s)

        /// <summary>
        /// The stream is rewound first so that the whole content is hashed no matter where the
        /// caller left it. The stream is not disposed and ends up positioned at its end.
        /// </summary>
        public static string GetMD5HashFromStream(MemoryStream stream)
        {
            stream.Position = 0;
            //Instantiate MD5CryptoServiceProvider, get compute hash,
            //convert to string
            MD5 md5Hash = new MD5CryptoServiceProvider();
            // ComputeHash reads from the current position to the end, which is why the rewind
            // above is needed.
            byte[] hash = md5Hash.ComputeHash(stream);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // Format "x2" writes each byte as two lowercase hex digits with a leading zero, so
                // 0x0A becomes "0a" and the 16 MD5 bytes become a 32-character string.
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Produces the same lowercase hex MD5 as GetMD5HashFromStream, read straight from disk.
        /// The file opens read-only with read sharing, and a missing file makes FileStream throw
        /// FileNotFoundException.
        /// </summary>
        public static string GetMD5HashFromFile(string fileName)
        {
            // The using block closes the file even when hashing throws.
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                //Instantiate MD5CryptoServiceProvider, get compute hash,
                //convert to string
                MD5 md5Hash = new MD5CryptoServiceProvider();
                byte[] hash = md5Hash.ComputeHash(file);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    sb.Append(hash[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Returns true for an error. The file name without its extension picks the manifest entry;
        /// entries are tried in a fixed order and the first equal name wins. The MD5 must equal
        /// that entry's crc through an ordinal, case-sensitive compare, so the manifest has to hold
        /// lowercase hex. A match parses the file and returns the parse result. A mismatch returns
        /// true without parsing. When no entry matches, the method returns false and nothing is
        /// stored.
        /// </summary>
        public bool CheckHexFileCRC(string hexFilePath, PackageManifest packageManifestFile)
        {
            // Set before the branches so that the RAM loader tests below use this manifest's flag.
            µcTwoBasePresent = packageManifestFile.cbTwoBaseFiles;
            bool hexDataReadError = false;
            // Only the bare name counts: "C:\pkg\abc.hex" compares as "abc", and the comparison is
            // case-sensitive.
            if (Path.GetFileNameWithoutExtension(hexFilePath) == packageManifestFile.BaseFirmware.Name)
            {
                string md5 = GetMD5HashFromFile(hexFilePath);
                // On a mismatch the file is neither parsed nor stored.
                if (packageManifestFile.BaseFirmware.crc == md5)
                {
                    hexDataReadError = ParseHexFile(hexFilePath, packageManifestFile);
                }
                else
                {
                    hexDataReadError = true;
                }
            }
            else if (Path.GetFileNameWithoutExtension(hexFilePath) == packageManifestFile.BaseRAMLoader.Name && !µcTwoBasePresent)
            {
                string md5 = GetMD5HashFromFile(hexFilePath);
                if (packageManifestFile.BaseRAMLoader.crc == md5)
                {
                    hexDataReadError = ParseHexFile(hexFilePath, packageManifestFile);
                }
                else
                {
                    hexDataReadError = true;
                }
            }
            else if (Path.GetFileNameWithoutExtension(hexFilePath) == packageManifestFile.BaseMicroController1RAMLoader.Name && µcTwoBasePresent)
            {
                string md5 = GetMD5HashFromFile(hexFilePath);
                if (packageManifestFile.BaseMicroController1RAMLoader.crc == md5)
                {
                    hexDataReadError = ParseHexFile(hexFilePath, packageManifestFile);
                }
                else
                {
                    hexDataReadError = true;
                }
            }
            else if (Path.GetFileNameWithoutExtension(hexFilePath) == packageManifestFile.BaseMicroController2RAMLoader.Name && µcTwoBasePresent)
            {
                string md5 = GetMD5HashFromFile(hexFilePath);
                if (packageManifestFile.BaseMicroController2RAMLoader.crc == md5)
                {
                    hexDataReadError = ParseHexFile(hexFilePath, packageManifestFile);
                }
                else
                {
                    hexDataReadError = true;
                }
            }
            else if (Path.GetFileNameWithoutExtension(hexFilePath) == packageManifestFile.RemoteFirmware.Name)
            {
                string md5 = GetMD5HashFromFile(hexFilePath);
                if (packageManifestFile.RemoteFirmware.crc == md5)
                {
                    hexDataReadError = ParseHexFile(hexFilePath, packageManifestFile);
                }
                else
                {
                    hexDataReadError = true;
                }
            }
            else if (Path.GetFileNameWithoutExtension(hexFilePath) == packageManifestFile.RemoteRAMLoader.Name)
            {
                string md5 = GetMD5HashFromFile(hexFilePath);
                if (packageManifestFile.RemoteRAMLoader.crc == md5)
                {
                    hexDataReadError = ParseHexFile(hexFilePath, packageManifestFile);
                }
                else
                {
                    hexDataReadError = true;
                }
            }
            // The result stays false when the name matched no entry, so an unrelated file is not
            // reported as an error.
            return hexDataReadError;
        }

        /// <summary>
        /// Adds the byte lengths of the stored frames for each manifest entry whose name occurs
        /// anywhere in filePath. This is a substring test, unlike the exact name match in
        /// CheckHexFileCRC. Because it reads the static dictionaries, it returns 0 until
        /// ParseHexFile has filled them. Example: eleven 22-byte lines packed as frames of 220 and
        /// 22 bytes give 242.
        /// </summary>
        public static int GetFileSize(string filePath, PackageManifest packageManifestFile)
        {
            int totalFileSize = 0;
            // A null Name skips the entry. A non-null name is searched in the full path, directory
            // included.
            if (packageManifestFile.BaseFirmware.Name != null)
            {
                if (filePath.Contains(packageManifestFile.BaseFirmware.Name))
                {
                    // Lengths are summed frame by frame because the last frame holds only what was
                    // left over and can be shorter.
                    foreach (KeyValuePair<int, byte[]> pair in dictBaseFW)
                    {
                        totalFileSize = totalFileSize + pair.Value.Length;
                    }
                }
            }

            // The base RAM loader is counted only when there are no two base files, matching the
            // routing used while parsing.
            if (packageManifestFile.BaseRAMLoader.Name != null && !packageManifestFile.cbTwoBaseFiles)
            {
                if (filePath.Contains(packageManifestFile.BaseRAMLoader.Name))
                {
                    foreach (KeyValuePair<int, byte[]> pair in dictBaseRAM)
                    {
                        totalFileSize = totalFileSize + pair.Value.Length;
                    }
                }
            }

            if (packageManifestFile.BaseMicroController1RAMLoader.Name != null && packageManifestFile.cbTwoBaseFiles)
            {
                if (filePath.Contains(packageManifestFile.BaseMicroController1RAMLoader.Name))
                {
                    foreach (KeyValuePair<int, byte[]> pair in dictBaseµc1RAM)
                    {
                        totalFileSize = totalFileSize + pair.Value.Length;
                    }
                }
            }

            if (packageManifestFile.BaseMicroController2RAMLoader.Name != null)
            {
                if (filePath.Contains(packageManifestFile.BaseMicroController2RAMLoader.Name))
                {
                    foreach (KeyValuePair<int, byte[]> pair in dictBaseµc2RAM)
                    {
                        totalFileSize = totalFileSize + pair.Value.Length;
                    }
                }
            }

            if (packageManifestFile.RemoteFirmware.Name != null)
            {
                if (filePath.Contains(packageManifestFile.RemoteFirmware.Name))
                {
                    foreach (KeyValuePair<int, byte[]> pair in dictRemoteFW)
                    {
                        totalFileSize = totalFileSize + pair.Value.Length;
                    }
                }
            }

            if (packageManifestFile.RemoteRAMLoader.Name != null)
            {
                if (filePath.Contains(packageManifestFile.RemoteRAMLoader.Name))
                {
                    foreach (KeyValuePair<int, byte[]> pair in dictRemoteRAM)
                    {
                        totalFileSize = totalFileSize + pair.Value.Length;
                    }
                }
            }

            // A path that contains more than one manifest name adds the frames of every matching
            // dictionary.
            return totalFileSize;
        }

        /// <summary>
        /// Empties all twelve static dictionaries, both the byte dictionaries and the line-count
        /// dictionaries. ParseHexFile only adds or overwrites the keys it reaches, so without this
        /// call a shorter file parsed after a longer one would leave the longer file's trailing
        /// frames in place.
        /// </summary>
        public static void ClearAllDictionary()
        {
            dictBaseFW.Clear();
            dictBaseRAM.Clear();
            dictRemoteFW.Clear();
            dictRemoteRAM.Clear();
            dictBaseµc1RAM.Clear();
            dictBaseµc1RAMNumberOfHexFrames.Clear();
            dictBaseµc2RAM.Clear();
            dictBaseµc2RAMNumberOfHexFrames.Clear();
            dictRemoteRAMNumberOfHexFrames.Clear();
            dictRemoteFWNumberOfHexFrames.Clear();
            dictBaseRAMNumberOfHexFrames.Clear();
            dictBaseFWNumberOfHexFrames.Clear();
        }

        #endregion Public Method(s)

        #region Private Method(s)

        /// <summary>
        /// Packs the records of the file into frames; true when a line is blank or padded with spaces.
        /// </summary>
        private bool ParseHexFile(string filePath, PackageManifest packageManifestFile)
        {
            // Refreshed here as well, because this method uses the flag to decide which RAM loader
            // dictionaries receive the frames.
            µcTwoBasePresent = packageManifestFile.cbTwoBaseFiles;
            // lstData accumulates the bytes of the frame being built. finalHexLine is an array
            // snapshot of it, retaken after every append, and it starts empty.
            List<byte> lstData = new List<byte>();
            var finalHexLine = lstData.ToArray();
            // Number of source lines in the frame being built; it is reset to 0 whenever a frame
            // is stored.
            ushort totalhexLines = 0;
            // Free bytes left in the frame, as recorded at the last in-frame append. It stays 0
            // until the second line is added and is not updated when a new frame is started.
            int remainingBytesInFrame = 0;
            // Dictionary key of the frame being built; it goes up by one after each frame is
            // stored.
            int tempFrameCounter = 0;
            try
            {
                // Reads every line without its line break. Only an IOException thrown here or
                // inside the loop is caught below.
                var srcHexLines = File.ReadAllLines(filePath);
                for (int i = 0; i < srcHexLines.Length; i++)
                {
                    // When this returns early, frames already stored for earlier lines stay in the
                    // dictionaries. The expression i + 1 turns the zero-based index into the line
                    // number shown to the user.
                    if (srcHexLines[i].Length == 0 || srcHexLines[i].StartsWith(" ") || srcHexLines[i].EndsWith(" "))
                    {
                        MessageBox.Show(@"Line " + (i + 1) + @" format not proper");
                        return true;
                    }
                    // The start character is kept as its ASCII byte and the rest is decoded from
                    // hex pairs. A non-hex character or an even-length line throws here, and that
                    // exception is not an IOException, so it leaves this method.
                    var singleHexLine = srcHexLines[i].HexLineToByteArray();
                    //get first line
                    if (i == 0)
                    {
                        //first line
                        totalhexLines = (ushort)(totalhexLines + 1);
                        // The first line starts frame 0 without a size check, so
                        // remainingBytesInFrame is still 0 afterward.
                        foreach (byte t in singleHexLine)
                        {
                            lstData.Add(t);
                        }
                        finalHexLine = lstData.ToArray();
                    }
                    else if (finalHexLine.Length <= 240 && (240 - finalHexLine.Length) >= singleHexLine.Length)
                    {
                        // Reached when the frame so far is at most 240 bytes and the line fits in
                        // the space left. With 22-byte lines the frame grows to 22, 44 and so on,
                        // reaching 220 after ten lines with 20 bytes free.
                        totalhexLines = (ushort)(totalhexLines + 1);
                        foreach (byte t in singleHexLine)
                        {
                            lstData.Add(t);
                        }
                        finalHexLine = lstData.ToArray();
                        // Saved so that the overflow branch can decide whether the line that did
                        // not fit opens the next frame.
                        remainingBytesInFrame = (240 - finalHexLine.Length);
                    }
                    else
                    {
                        // The line does not fit, so the current frame is stored first. Each block
                        // below handles one manifest entry whose name occurs in the path: it adds
                        // or overwrites the frame under tempFrameCounter, records the line count
                        // in the matching count dictionary and resets that count.
                        if (packageManifestFile.BaseFirmware.Name != null)
                        {
                            if (filePath.Contains(packageManifestFile.BaseFirmware.Name))
                            {
                                // An existing key is overwritten rather than added, because
                                // Dictionary.Add would throw on a key left from an earlier parse.
                                if (dictBaseFW.ContainsKey(tempFrameCounter))
                                {
                                    dictBaseFW[tempFrameCounter] = finalHexLine;
                                    if (dictBaseFWNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseFWNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseFWNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    // The count restarts at 0 for the next frame; the line that
                                    // opens that frame adds 1 further down.
                                    totalhexLines = 0;
                                }
                                else
                                {
                                    dictBaseFW.Add(tempFrameCounter, finalHexLine);
                                    if (dictBaseFWNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseFWNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseFWNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                            }
                        }
                        // Single base RAM loader frames are stored only when the manifest has no
                        // two base files, matching CheckHexFileCRC.
                        if (packageManifestFile.BaseRAMLoader.Name != null && !µcTwoBasePresent)
                        {
                            if (filePath.Contains(packageManifestFile.BaseRAMLoader.Name))
                            {
                                if (dictBaseRAM.ContainsKey(tempFrameCounter))
                                {
                                    dictBaseRAM[tempFrameCounter] = finalHexLine;
                                    if (dictBaseRAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseRAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseRAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                                else
                                {
                                    dictBaseRAM.Add(tempFrameCounter, finalHexLine);
                                    if (dictBaseRAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseRAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseRAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                            }
                        }
                        // The first and second microcontroller loaders are stored only when two
                        // base files are present.
                        if (packageManifestFile.BaseMicroController1RAMLoader.Name != null && µcTwoBasePresent)
                        {
                            if (filePath.Contains(packageManifestFile.BaseMicroController1RAMLoader.Name))
                            {
                                if (dictBaseµc1RAM.ContainsKey(tempFrameCounter))
                                {
                                    dictBaseµc1RAM[tempFrameCounter] = finalHexLine;
                                    if (dictBaseµc1RAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseµc1RAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseµc1RAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                                else
                                {
                                    dictBaseµc1RAM.Add(tempFrameCounter, finalHexLine);
                                    if (dictBaseµc1RAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseµc1RAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseµc1RAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                            }
                        }
                        if (packageManifestFile.BaseMicroController2RAMLoader.Name != null && µcTwoBasePresent)
                        {
                            if (filePath.Contains(packageManifestFile.BaseMicroController2RAMLoader.Name))
                            {
                                if (dictBaseµc2RAM.ContainsKey(tempFrameCounter))
                                {
                                    dictBaseµc2RAM[tempFrameCounter] = finalHexLine;
                                    if (dictBaseµc2RAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseµc2RAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseµc2RAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                                else
                                {
                                    dictBaseµc2RAM.Add(tempFrameCounter, finalHexLine);
                                    if (dictBaseµc2RAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseµc2RAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseµc2RAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                            }
                        }

                        // The remote firmware and remote RAM loader entries ignore the two-base
                        // flag.
                        if (packageManifestFile.RemoteFirmware.Name != null)
                        {
                            if (filePath.Contains(packageManifestFile.RemoteFirmware.Name))
                            {
                                if (dictRemoteFW.ContainsKey(tempFrameCounter))
                                {
                                    dictRemoteFW[tempFrameCounter] = finalHexLine;
                                    if (dictRemoteFWNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictRemoteFWNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictRemoteFWNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                                else
                                {
                                    dictRemoteFW.Add(tempFrameCounter, finalHexLine);
                                    if (dictRemoteFWNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictRemoteFWNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictRemoteFWNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }

                            }
                        }
                        if (packageManifestFile.RemoteRAMLoader.Name != null)
                        {
                            if (filePath.Contains(packageManifestFile.RemoteRAMLoader.Name))
                            {
                                if (dictRemoteRAM.ContainsKey(tempFrameCounter))
                                {
                                    dictRemoteRAM[tempFrameCounter] = finalHexLine;
                                    if (dictRemoteRAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictRemoteRAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictRemoteRAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                                else
                                {
                                    dictRemoteRAM.Add(tempFrameCounter, finalHexLine);
                                    if (dictRemoteRAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictRemoteRAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictRemoteRAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                            }
                        }
                        // Moves to the next key and empties the byte list so that the next frame
                        // starts from nothing.
                        tempFrameCounter = (tempFrameCounter + 1);
                        lstData.Clear();
                        // The line that did not fit opens the new frame when the recorded free
                        // space is zero or smaller than the line. Traced with 22-byte lines: after
                        // ten lines the frame holds 220 bytes with 20 free. The eleventh line
                        // fails the test 20 >= 22, so frame 0 is stored with 220 bytes and a count
                        // of 10, and the eleventh line becomes frame 1 with a count of 1.
                        if (remainingBytesInFrame == 0 || remainingBytesInFrame < singleHexLine.Length)
                        {
                            foreach (byte t in singleHexLine)
                            {
                                lstData.Add(t);
                            }
                            // Snapshot of the new frame, which so far holds only the line that did
                            // not fit.
                            finalHexLine = lstData.ToArray();
                            totalhexLines = (ushort)(totalhexLines + 1);
                        }
                    }
                    // After the last line is handled, the frame in progress is stored under the
                    // current key, so a partly filled final frame is kept. A one-line file ends up
                    // as frame 0 with a line count of 1.
                    if (i == (srcHexLines.Length - 1)) //last line
                    {
                        // Uses the same routing as the overflow store above: a path substring test
                        // for each manifest name, with the two-base flag selecting which RAM
                        // loader dictionaries apply.
                        if (packageManifestFile.BaseFirmware.Name != null)
                        {
                            if (filePath.Contains(packageManifestFile.BaseFirmware.Name))
                            {
                                if (dictBaseFW.ContainsKey(tempFrameCounter))
                                {
                                    dictBaseFW[tempFrameCounter] = finalHexLine;
                                    if (dictBaseFWNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseFWNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseFWNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                                else
                                {
                                    dictBaseFW.Add(tempFrameCounter, finalHexLine);
                                    if (dictBaseFWNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseFWNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseFWNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                            }
                        }
                        if (packageManifestFile.BaseRAMLoader.Name != null && !µcTwoBasePresent)
                        {
                            if (filePath.Contains(packageManifestFile.BaseRAMLoader.Name))
                            {
                                if (dictBaseRAM.ContainsKey(tempFrameCounter))
                                {
                                    dictBaseRAM[tempFrameCounter] = finalHexLine;
                                    if (dictBaseRAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseRAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseRAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                                else
                                {
                                    dictBaseRAM.Add(tempFrameCounter, finalHexLine);
                                    if (dictBaseRAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseRAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseRAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                            }
                        }
                        if (packageManifestFile.BaseMicroController1RAMLoader.Name != null && µcTwoBasePresent)
                        {
                            if (filePath.Contains(packageManifestFile.BaseMicroController1RAMLoader.Name))
                            {
                                if (dictBaseµc1RAM.ContainsKey(tempFrameCounter))
                                {
                                    dictBaseµc1RAM[tempFrameCounter] = finalHexLine;
                                    if (dictBaseµc1RAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseµc1RAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseµc1RAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                                else
                                {
                                    dictBaseµc1RAM.Add(tempFrameCounter, finalHexLine);
                                    if (dictBaseµc1RAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseµc1RAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseµc1RAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                            }
                        }
                        if (packageManifestFile.BaseMicroController2RAMLoader.Name != null && µcTwoBasePresent)
                        {
                            if (filePath.Contains(packageManifestFile.BaseMicroController2RAMLoader.Name))
                            {
                                if (dictBaseµc2RAM.ContainsKey(tempFrameCounter))
                                {
                                    dictBaseµc2RAM[tempFrameCounter] = finalHexLine;
                                    if (dictBaseµc2RAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseµc2RAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseµc2RAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                                else
                                {
                                    dictBaseµc2RAM.Add(tempFrameCounter, finalHexLine);
                                    if (dictBaseµc2RAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictBaseµc2RAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictBaseµc2RAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                            }
                        }
                        if (packageManifestFile.RemoteFirmware.Name != null)
                        {
                            if (filePath.Contains(packageManifestFile.RemoteFirmware.Name))
                            {
                                if (dictRemoteFW.ContainsKey(tempFrameCounter))
                                {
                                    dictRemoteFW[tempFrameCounter] = finalHexLine;
                                    if (dictRemoteFWNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictRemoteFWNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictRemoteFWNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                                else
                                {
                                    dictRemoteFW.Add(tempFrameCounter, finalHexLine);
                                    if (dictRemoteFWNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictRemoteFWNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictRemoteFWNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                            }
                        }

                        // As in every block here, the key is the current tempFrameCounter, which
                        // the overflow branch may have just advanced for this same line.
                        if (packageManifestFile.RemoteRAMLoader.Name != null)
                        {
                            if (filePath.Contains(packageManifestFile.RemoteRAMLoader.Name))
                            {
                                if (dictRemoteRAM.ContainsKey(tempFrameCounter))
                                {
                                    dictRemoteRAM[tempFrameCounter] = finalHexLine;
                                    if (dictRemoteRAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictRemoteRAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictRemoteRAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                                else
                                {
                                    dictRemoteRAM.Add(tempFrameCounter, finalHexLine);
                                    if (dictRemoteRAMNumberOfHexFrames.ContainsKey(tempFrameCounter))
                                    {
                                        dictRemoteRAMNumberOfHexFrames[tempFrameCounter] = totalhexLines;
                                    }
                                    else
                                    {
                                        dictRemoteRAMNumberOfHexFrames.Add(tempFrameCounter, totalhexLines);
                                    }
                                    totalhexLines = 0;
                                }
                            }
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            // Reached both after the last line and after an IOException was caught; in either case
            // the caller sees no error.
            return false;
        }

        #endregion Private Method(s)
    }

    /// <summary>
    /// Extension that turns one text line into the bytes that HexFile packs into frames.
    /// </summary>
    public static class HexLineExtensions
    {
        #region Private Method(s)

        /// <summary>
        /// Decodes consecutive pairs of hex digits in either case, so "0A1b" gives 0x0A, 0x1B. Only
        /// even indexes start a pair, so an odd-length string throws ArgumentOutOfRangeException on
        /// its last Substring, and a non-hex digit makes Convert.ToByte throw FormatException.
        /// </summary>
        private static byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
           .Where(x => x % 2 == 0)
           .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
           .ToArray();
        }

        #endregion Private Method(s)

        #region Public Method(s)

        /// <summary>
        /// Keeps the first character as its ASCII code and decodes the rest as hex pairs, so
        /// ":0A1B" becomes 0x3A, 0x0A, 0x1B. An empty string throws on Substring.
        /// </summary>
        public static byte[] HexLineToByteArray(this string input)
        {
            // The size Length / 2 + 1 is exact for an odd-length line: 5 characters give 3 bytes,
            // 1 for the start character and 2 from the four hex digits. An even length leaves an
            // odd remainder, which throws in StringToByteArray before this buffer is filled.
            var hexStringByteArray = new byte[input.Length / 2 + 1];
            // Encoding.ASCII writes '?' for a character outside ASCII, so the first byte is always
            // in the 7-bit range.
            var startLineCode = Encoding.ASCII.GetBytes(input.Substring(0, 1));
            Array.Copy(startLineCode, 0, hexStringByteArray, 0, 1);
            var byteArray = StringToByteArray(input.Substring(1, input.Length - 1));
            Array.Copy(byteArray, 0, hexStringByteArray, 1, byteArray.Length);
            return hexStringByteArray;
        }

        #endregion Public Method(s)
    }
}
