/*
 * Drives the firmware update wizard end to end against the device held by a Kinos frame window,
 * using packages it writes and zips itself. Package writes Intel HEX images through Hex and
 * Record, applies an optional change, then hashes the images into manifest.xml, so a test can
 * break exactly one rule. Zip encrypts the folder with one of the core's package passwords.
 * Wizard, Choose, Next, Idle and WaitFor move the wizard page by page, pumping Windows messages on
 * the test thread so its BackgroundWorker and invoked callbacks complete. The tests assert on page
 * labels, Dialogs texts and the device's recorded firmware events, and Dispose removes the
 * temporary folders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using FdtFrame;
using Ionic.Zip;
using ISFDTTEMPLATE4Lib;
using JaldeMex.DtmGuiLibrary;
using KinosGUI.Firmware_Update;
using KinosGUI.Firmware_Update.Firmware_Update_User_Controls;
using Xunit;
using static Tests.KinosTests;
using static Tests.ModbusTCPTests;
using Resources = KinosGUI.Properties.Resources;

namespace Tests
{
    /// <summary>
    /// The firmware update wizard against the Kinos device stand-in, with packages built here.
    /// </summary>
    public class FirmwareUpdateTests : IDisposable
    {
        #region Helpers

        /// <summary>The images of a package: manifest element, file name, data bytes.</summary>
        private static readonly string[][] Images =
        {
            new[] { "BaseFirmware", "BaseFW", "1800" },
            new[] { "BaseRAMLoader", "BaseLoader", "700" },
            new[] { "BaseMicroController1RAMLoader", "BaseMC1", "700" },
            new[] { "BaseMicroController2RAMLoader", "BaseMC2", "300" },
            new[] { "RemoteFirmware", "RemoteFW", "1500" },
            new[] { "RemoteRAMLoader", "RemoteLoader", "492" },
        };

        /// <summary>
        /// Shared root under the temp folder for every package folder and zip. The constructor
        /// creates it and Dispose deletes it with all its contents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "KinosFirmwareTests");
        /// <summary>
        /// Names of the package folders written, so Dispose can also delete same-named folders that
        /// sit directly under the temp path.
        /// </summary>
        private readonly List<string> packages = new List<string>();

        /// <summary>
        /// CreateDirectory does nothing for an existing folder, so creating the root for each test
        /// is harmless.
        /// </summary>
        public FirmwareUpdateTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Appending the root's own name makes the last pass delete the root recursively, and
            // the package folders and zips go with it. The package names are matched directly
            // under the temp path, not under the root.
            foreach (string name in packages.Append("KinosFirmwareTests"))
            {
                string extracted = Path.Combine(Path.GetTempPath(), name);
                // Exists guards the delete, since Directory.Delete throws for a missing folder.
                if (Directory.Exists(extracted))
                    Directory.Delete(extracted, true);
            }
        }

        /// <summary>
        /// A package folder "KinosFw" + name: the hex files (a firmware's version in its first six
        /// data bytes; the remote RAM loader's end-of-file record starts a frame of its own), then
        /// change, then manifest.xml with the files' MD5 and ranges that the stand-in's units fit,
        /// and readme.txt.
        /// </summary>
        private string Package(string name, bool twoLoaders = false, string version = "02.01.0000.0000", Action<string> change = null)
        {
            // The prefix keeps names distinct. For example, Package("Single") writes
            // KinosFirmwareTests\KinosFwSingle, and Zip later writes KinosFwSingle.zip beside it.
            name = "KinosFw" + name;
            string dir = Path.Combine(folder, name);
            // A leftover folder from an earlier run is removed first so no stale file ends up in
            // the zip, where an extra file makes the package fail.
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            packages.Add(name);
            // cbTwoBaseFiles records the same choice that filters the images below.
            XElement manifest = new XElement("PackageManifest", new XElement("PackageName", name), new XElement("cbTwoBaseFiles", twoLoaders ? "true" : "false"));
            // With twoLoaders, the single BaseLoader is dropped and both BaseMC loaders are kept.
            // Otherwise the two BaseMC loaders are dropped, so a package holds five or four
            // images.
            foreach (string[] image in Images.Where(i => twoLoaders ? i[1] != "BaseLoader" : !i[1].StartsWith("BaseMC")))
            {
                // Only the two firmware images (names ending in FW) carry the package version.
                // Every loader is written as 01.05.0000.0000.
                string imageVersion = image[1].EndsWith("FW") ? version : "01.05.0000.0000";
                // The data length is parsed from the table, and only BaseFW gets the extended
                // address record.
                File.WriteAllText(Path.Combine(dir, image[1] + ".hex"), Hex(new Version(imageVersion), int.Parse(image[2]), image[1] == "BaseFW"));
                manifest.Add(new XElement(image[0], new XElement("Name", image[1]), new XElement("Version", imageVersion)));
            }
            // The change runs before hashing, so files it edits, renames or adds still match the
            // manifest hashes and only the targeted rule is broken. Edits made after Package
            // returns, as in the corrupt-file test, break the hash instead.
            if (change != null)
                change(dir);
            // Only image entries have a Name child, which skips PackageName and cbTwoBaseFiles.
            // Compatibility is added after this loop and is never hashed.
            foreach (XElement entry in manifest.Elements().Where(e => e.Element("Name") != null))
            {
                using (MD5 md5 = MD5.Create())
                {
                    // The hash covers the file's exact bytes, line endings included.
                    byte[] hash = md5.ComputeHash(File.ReadAllBytes(Path.Combine(dir, entry.Element("Name").Value + ".hex")));
                    // The hash is stored under crc as 32 lowercase hex digits.
                    entry.Add(new XElement("crc", string.Concat(hash.Select(b => b.ToString("x2")))));
                }
            }
            // Base and Remote both declare the package version. The hardware ranges run from 1.0
            // to 1.9, and the stack and KCF entries are minimums only. The choose test moves the
            // remote hardware to 2.0 to fall outside them.
            manifest.Add(new XElement("Compatibility",
                new XElement("ConfigurationSoftware", Range("BaseHardwareVersion", "1.0", "1.9"), Range("BaseBLEStackVersion", "01.00.0000.0000"),
                    Range("RemoteHardwareVersion", "1.0", "1.9"), Range("RemoteBLEStackVersion", "01.00.0000.0000"), Range("RemoteKCFVersion", "01.00.0000.0000")),
                new XElement("Base", new XElement("version", version), Range("BaseHardwareVersion", "1.0", "1.9"), Range("BaseBLEStackVersion", "01.00.0000.0000")),
                new XElement("Remote", new XElement("version", version), Range("RemoteHardwareVersion", "1.0", "1.9"), Range("RemoteBLEStackVersion", "01.00.0000.0000"),
                    Range("RemoteKCFVersion", "01.00.0000.0000"))));
            // manifest.xml and readme.txt are written after change runs, so change cannot alter
            // them, and neither file is hashed.
            manifest.Save(Path.Combine(dir, "manifest.xml"));
            File.WriteAllText(Path.Combine(dir, "readme.txt"), "Kinos firmware " + version);
            // Returns the folder path, which Zip turns into the zip the wizard reads.
            return dir;
        }

        private static XElement Range(string name, string version, string higherVersion = null)
        {
            // A null upper bound writes an empty higherVersion with isHigherVersionCompatible
            // false, making the range a minimum only. With a bound, as in
            // Range("BaseHardwareVersion", "1.0", "1.9"), the flag is true.
            return new XElement(name, new XElement("version", version), new XElement("higherVersion", higherVersion ?? string.Empty),
                new XElement("isHigherVersionCompatible", higherVersion != null ? "true" : "false"));
        }

        /// <summary>Intel HEX of an image: 16-byte data records from address 0, then end of file.</summary>
        private static string Hex(Version version, int bytes, bool extendedAddress)
        {
            byte[] data = new byte[bytes];
            // Seeding Random with the length makes the data repeatable. The same image size always
            // yields the same bytes, and so the same hash.
            new Random(bytes).NextBytes(data);
            // The first six data bytes are overwritten with the version split into two-digit
            // parts. For example, 02.01.0000.0000 gives 02 01 00 00 00 00, and a build of 1234
            // would give 12 and 34. Each part must stay below 256 to fit its byte.
            new[] { version.Major, version.Minor, version.Build / 100, version.Build % 100, version.Revision / 100, version.Revision % 100 }.Select(v => (byte)v).ToArray().CopyTo(data, 0);
            StringBuilder hex = new StringBuilder();
            // The type 4 record with two zero bytes is :020000040000FA, because the byte sum is 6
            // and its checksum is 0x100 - 6.
            if (extendedAddress)
                hex.AppendLine(Record(0, 4, new byte[2]));
            // One record is written per 16 bytes, the last one shorter. For example, 492 bytes
            // give 30 full records and one of 12.
            for (int at = 0; at < bytes; at += 16)
            {
                // The record address is the byte offset. Record writes only its low 16 bits, which
                // the image sizes here fit.
                hex.AppendLine(Record(at, 0, data.Skip(at).Take(16).ToArray()));
            }
            // The end-of-file record is always :00000001FF.
            return hex.AppendLine(Record(0, 1, new byte[0])).ToString();
        }

        private static string Record(int address, int type, byte[] data)
        {
            // The layout is length, address high byte, address low byte, type, then the data.
            byte[] record = new[] { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type }.Concat(data).ToArray();
            // The checksum is the two's complement of the byte sum truncated to a byte, so all
            // bytes of a record sum to zero modulo 256. For the end record 00 00 00 01 it is 0xFF.
            return ":" + BitConverter.ToString(record).Replace("-", string.Empty) + ((byte)-record.Sum(b => b)).ToString("X2");
        }

        /// <summary>
        /// The package zipped with the core's password of that index. The header check of the
        /// encryption lets one wrong password in 256 pass, so a package for the second password is
        /// zipped again until its first entry refuses the first password, as the wizard needs.
        /// </summary>
        private static string Zip(string dir, FrameWindow window, int password = 0)
        {
            // The zip is placed next to the package folder under the same name.
            string zip = dir + ".zip";
            // Each pass re-encrypts the files. For index 1 the loop repeats until Refuses shows
            // the first entry rejects password 0; other indexes take one pass.
            do
            {
                // The earlier zip is deleted so Save writes a fresh archive each pass. File.Delete
                // does nothing when the file is absent.
                File.Delete(zip);
                using (ZipFile file = new ZipFile())
                {
                    // Setting Password before AddFile encrypts every entry with the password at
                    // this index of the core's list.
                    file.Password = window.KinosCore.FirmwarePackagePasswords[password];
                    foreach (string path in Directory.GetFiles(dir))
                    {
                        // An empty directory path stores each file at the root of the zip.
                        file.AddFile(path, string.Empty);
                    }
                    file.Save(zip);
                }
            }
            while (password == 1 && !Refuses(zip, window.KinosCore.FirmwarePackagePasswords[0]));
            return zip;
        }

        /// <summary>
        /// Reports whether the first entry rejects the given password.
        /// </summary>
        private static bool Refuses(string zip, string password)
        {
            using (ZipFile file = ZipFile.Read(zip))
            {
                try
                {
                    // Extracting into Stream.Null tests the password without writing anything.
                    file.Entries.First().ExtractWithPassword(Stream.Null, password);
                }
                catch (BadPasswordException)
                {
                    // A bad-password exception is the only outcome counted as a refusal.
                    return true;
                }
                catch (Exception)
                {
                }
                // Any other exception, or a successful extraction, returns false, so Zip tries
                // again.
                return false;
            }
        }

        /// <summary>The wizard built and shown as StandardGUI builds it, with the DTM online.</summary>
        private static FirmwareUpdate Wizard(FrameWindow window)
        {
            // A Windows Forms synchronization context on the test thread lets the wizard's
            // BackgroundWorker raise its progress and completion events on this thread whenever
            // messages are pumped.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            window.SetOnline(true);
            // RunTime and StandardGui are both taken from the window's Gui.
            FirmwareUpdate wizard = new FirmwareUpdate { RunTime = window.Gui.RuntimeInterface, StandardGui = (StandardGUI)window.Gui };
            // Show is modeless, so the test keeps control. DoEvents lets the form load and display
            // its first page.
            wizard.Show();
            Application.DoEvents();
            return wizard;
        }

        private static Control Page(FirmwareUpdate wizard)
        {
            // Reads the wizard's private currentPage field, which holds the page now shown.
            return (Control)Field(wizard, "currentPage");
        }

        private static Button Button(FirmwareUpdate wizard, string name)
        {
            return Find<Button>(wizard, name);
        }

        /// <summary>The package picked on the warning page (as its file dialog reports it).</summary>
        private static void Choose(FirmwareUpdate wizard, string zip)
        {
            // The current page must be the WarningWindow, or the cast throws.
            WarningWindow page = (WarningWindow)Page(wizard);
            // The event's backing field is read by reflection and invoked directly, as if the file
            // dialog had reported this path.
            Delegate selected = (Delegate)typeof(WarningWindow).GetField("FileSelected", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            // DynamicInvoke runs the handlers synchronously, with the page as sender.
            selected.DynamicInvoke(page, new FilePathEventArgs { FilePath = zip });
        }

        /// <summary>Next (or Update, Finish), then the work it starts.</summary>
        private static void Next(FirmwareUpdate wizard)
        {
            // PerformClick has no effect on a disabled button, so a disabled Next leaves the page
            // unchanged.
            Button(wizard, "btnNext").PerformClick();
            Idle(wizard);
        }

        private static void Idle(FirmwareUpdate wizard)
        {
            // Waiting ends when the wizard is gone, it has no worker, or the worker is no longer
            // busy. The field is read anew each time, so a replaced worker is seen.
            WaitFor(() => wizard.IsDisposed || ((BackgroundWorker)Field(wizard, "worker")) == null || !((BackgroundWorker)Field(wizard, "worker")).IsBusy);
            // About 200 ms of further pumping lets the completion handler and any invoked UI
            // updates run after IsBusy turns false.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static void WaitFor(Func<bool> condition)
        {
            // A 60-second deadline bounds every wait.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                // Failing the assertion ends the test instead of hanging it.
                Assert.True(DateTime.Now < end, "The wizard did not finish in time");
                // Pumping is required because the awaited work completes through messages handled
                // on this thread.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>The wizard through the warning and comparison pages to the choose page.</summary>
        private static FirmwareUpdate ToChoosePage(FrameWindow window, string zip)
        {
            FirmwareUpdate wizard = Wizard(window);
            Choose(wizard, zip);
            // The first Next leaves the warning page for the comparison page and starts reading
            // the system.
            Next(wizard);
            // Next is clicked again only once it is enabled and the worker is idle, since clicking
            // a disabled Next would do nothing.
            WaitFor(() => Button(wizard, "btnNext").Enabled && !((BackgroundWorker)Field(wizard, "worker")).IsBusy);
            Next(wizard);
            // A wizard that stopped on an earlier page fails here.
            Assert.IsType<ChooseWhatToUpdate>(Page(wizard));
            return wizard;
        }

        private static void Tandem(KinosCore core)
        {
            // Sets the core's P_Machine_system value to 1 and marks Base2 present. With this, the
            // choose page and the success summary include a Base2 unit, as the tandem tests
            // assert.
            SetKinosValue(core, "P_Machine_system", "1");
            core.Device.Base2.Present = true;
            // BusyAnswersAfterImage 0 is also set directly by the single-system and refusal tests.
            core.Device.BusyAnswersAfterImage = 0;
        }

        #endregion

        /// <summary>
        /// Sends the frame's firmware update message three times. The right password opens the
        /// wizard, which is cancelled on the warning page. A wrong password opens none. The right
        /// password again opens a second wizard, which is driven to the comparison page and
        /// cancelled. After each, the core's state thread is still running.
        /// </summary>
        [Fact]
        public void FrameMessageAsksAndChecksThePasswordBeforeTheWizard()
        {
            // Captured by the answer below, so changing it between messages changes what the
            // password prompt receives.
            string password = "1234";
            int wizards = 0;
            // Replaced before the third message. The answer calls whichever drive is set when a
            // wizard first appears.
            Action<FirmwareUpdate> drive = wizard => Button(wizard, "btnCancel").PerformClick();
            using (Dialogs dialogs = new Dialogs(form =>
            {
                if (form is FirmwareUpdate)
                {
                    // Tag marks a wizard already seen. The timer finds the modal wizard on every
                    // tick while it is open, but it must be counted and driven once.
                    if (form.Tag == null)
                    {
                        form.Tag = ++wizards;
                        // BeginInvoke defers driving until the tick handler returns, since drive
                        // pumps messages and clicks buttons that close the wizard.
                        form.BeginInvoke((MethodInvoker)(() => drive((FirmwareUpdate)form)));
                    }
                    // None leaves the wizard open, because closing it is drive's job.
                    return DialogResult.None;
                }
                // A form with a txtPassword control is the password prompt.
                if (form.Controls["txtPassword"] != null)
                {
                    form.Controls["txtPassword"].Text = password;
                    return DialogResult.OK;
                }
                // Every other dialog, such as the warning and the cancel confirmations, is
                // answered Yes.
                return DialogResult.Yes;
            }))
            using (FrameWindow window = BuildKinos(prepare: core =>
            {
                // Enables the transfer password in the KCF values and gives the device the
                // matching password.
                SetKinosValue(core, "P_KCF_Transfer_Password_Enable_ID", "1");
                core.Device.TransferPassword = "1234";
            }))
            {
                window.SetOnline(true);
                // The asserts that follow rely on the whole exchange, wizard included, being
                // finished when this call returns.
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceFirmwareUpdate);
                Assert.Contains(Resources.Message_FirmwareUpdateWarning, dialogs.Texts);
                Assert.Equal(1, wizards);
                Assert.Contains(Resources.Message_FWUpdateButtonCancelClick_WarningWindow, dialogs.Texts);
                Assert.False(window.KinosCore.StateThreadStopped);

                // A wrong password stops before the wizard: the count stays at 1 and the refusal
                // text is shown.
                password = "4321";
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceFirmwareUpdate);
                Assert.Equal(1, wizards);
                Assert.Contains("The password is not correct.", dialogs.Texts);
                Assert.False(window.KinosCore.StateThreadStopped);

                password = "1234";
                // The zip is built with the window's passwords, so it can only be made once the
                // window exists.
                string zip = Zip(Package("FromFrame"), window);
                // The second wizard picks the package, moves to the comparison page and is
                // cancelled there. This shows the general cancel message, not the warning page's.
                drive = wizard =>
                {
                    Choose(wizard, zip);
                    Next(wizard);
                    Button(wizard, "btnCancel").PerformClick();
                };
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceFirmwareUpdate);
                Assert.Equal(2, wizards);
                Assert.Contains(Resources.Message_FWUpdateButtonCancelClick, dialogs.Texts);
                Assert.False(window.KinosCore.StateThreadStopped);
            }
        }

        /// <summary>
        /// Verification runs as soon as a package is chosen. A good package zipped with the second
        /// password is accepted. A package whose RemoteFW.hex gained a byte after hashing shows the
        /// corrupted-file reason, hides the verified label, disables Next and turns Cancel into
        /// Close.
        /// </summary>
        [Fact]
        public void WarningPageVerifiesThePackageOrShowsWhy()
        {
            using (FrameWindow window = BuildKinos())
            using (FirmwareUpdate wizard = Wizard(window))
            {
                // Index 1 exercises the second password, and Zip ensures the first password is
                // refused.
                Choose(wizard, Zip(Package("Older"), window, 1));
                Control page = Page(wizard);
                Assert.Equal(Resources.FW_Update_PackageVerified, Text(page, "label4"));
                Assert.True(Button(wizard, "btnNext").Enabled);

                string corrupt = Package("Corrupt");
                // The byte is appended after Package returns, so the hash in manifest.xml no
                // longer matches.
                File.AppendAllText(Path.Combine(corrupt, "RemoteFW.hex"), " ");
                Choose(wizard, Zip(corrupt, window));
                Assert.True(Find<Label>(page, "lbReason").Visible);
                Assert.Equal(Resources.FW_Update_RemoteFirmwareFileCorrupted, Text(page, "lbReason"));
                Assert.False(Find<Label>(page, "label4").Visible);
                Assert.False(Button(wizard, "btnNext").Enabled);
                Assert.Equal(Resources.Button_Close, Button(wizard, "btnCancel").Text);
            }
        }

        /// <summary>
        /// Each package breaks one rule, and whether Next is enabled shows if it passed. Two
        /// loaders and a missing readme pass. A third password, an extra file, an upper-case
        /// extension and a file named differently from the manifest fail.
        /// </summary>
        [Fact]
        public void PackageRules()
        {
            using (FrameWindow window = BuildKinos())
            using (FirmwareUpdate wizard = Wizard(window))
            {
                // Choosing a package re-verifies it on the same warning page, so one wizard checks
                // them all.
                Func<string, bool> verified = zip =>
                {
                    Choose(wizard, zip);
                    return Button(wizard, "btnNext").Enabled;
                };
                // Adds a third entry to the core's password list so Zip can use index 2. A package
                // under it is refused.
                window.KinosCore.FirmwarePackagePasswords.Add("elsewhere");
                Assert.True(verified(Zip(Package("TwoLoaders", twoLoaders: true), window)));
                Assert.False(verified(Zip(Package("UnknownPassword"), window, 2)));
                Assert.True(verified(Zip(Package("NoReadme", change: dir => File.Delete(Path.Combine(dir, "readme.txt"))), window)));
                Assert.False(verified(Zip(Package("ExtraFile", change: dir => File.WriteAllText(Path.Combine(dir, "notes.doc"), "x")), window)));
                // The file is renamed inside change, so the hash still matches the bytes and only
                // the case of the extension differs.
                Assert.False(verified(Zip(Package("UpperCase", change: dir => File.Move(Path.Combine(dir, "BaseFW.hex"), Path.Combine(dir, "BaseFW.HEX"))), window)));
                string renamed = Package("Renamed");
                // The file is renamed after hashing, so the manifest names a RemoteFW file that
                // the zip does not hold.
                File.Move(Path.Combine(renamed, "RemoteFW.hex"), Path.Combine(renamed, "RemoteFirmware.hex"));
                Assert.False(verified(Zip(renamed, window)));
            }
        }

        /// <summary>
        /// Checks the HexFile reader directly: how RemoteLoader.hex is cut into frames, an image
        /// holding only the end record, a blank line, and a hash mismatch. Per these asserts,
        /// CheckHexFileCRC returns false when a file is accepted and true on an error.
        /// </summary>
        [Fact]
        public void HexFilesArePackedIntoFramesOfWholeRecords()
        {
            string dir = Package("Framing");
            PackageManifest manifest;
            using (FileStream file = File.OpenRead(Path.Combine(dir, "manifest.xml")))
            {
                manifest = (PackageManifest)new XmlSerializer(typeof(PackageManifest)).Deserialize(file);
            }
            // The frame dictionaries are static, so they are cleared first to keep frames from
            // other reads out.
            HexFile.ClearAllDictionary();
            string[] lines = File.ReadAllLines(Path.Combine(dir, "RemoteLoader.hex"));
            Assert.False(new HexFile().CheckHexFileCRC(Path.Combine(dir, "RemoteLoader.hex"), manifest));
            // 492 data bytes make 31 data records plus the end record, 32 in all. The frames hold
            // 10, 10 and 11 of them, with the end record alone in a fourth frame.
            Assert.Equal(new ushort[] { 10, 10, 11, 1 }, HexFile.dictRemoteRAMNumberOfHexFrames.Values);
            // Each frame is 6 to 240 bytes; 6 bytes is the end record alone.
            Assert.All(HexFile.dictRemoteRAM.Values, frame => Assert.InRange(frame.Length, 6, 240));
            // Each line becomes a colon byte plus its hex pairs as bytes. A 16-byte record is 43
            // characters and gives 21 bytes, so 22 with the colon.
            byte[] records = lines.SelectMany(line => new[] { (byte)':' }.Concat(Enumerable.Range(0, line.Length / 2).Select(i => Convert.ToByte(line.Substring(1 + 2 * i, 2), 16)))).ToArray();
            // The frames joined must equal this stream exactly, so records are never split across
            // frames, dropped or reordered.
            Assert.Equal(records, HexFile.dictRemoteRAM.Values.SelectMany(frame => frame));
            // The size is this stream's length: 30 records of 22 bytes, one of 18, and the end
            // record's 6 make 684.
            Assert.Equal(records.Length, HexFile.GetFileSize("RemoteLoader", manifest));

            // An image that is only the end record yields one frame holding its six bytes.
            File.WriteAllText(Path.Combine(dir, "RemoteFW.hex"), ":00000001FF\n");
            // The hash is recomputed after each rewrite, so only the content is under test.
            manifest.RemoteFirmware.crc = HexFile.GetMD5HashFromFile(Path.Combine(dir, "RemoteFW.hex"));
            Assert.False(new HexFile().CheckHexFileCRC(Path.Combine(dir, "RemoteFW.hex"), manifest));
            Assert.Equal(new byte[] { 0x3A, 0x00, 0x00, 0x00, 0x01, 0xFF }, HexFile.dictRemoteFW[0]);
            Assert.Equal((ushort)1, HexFile.dictRemoteFWNumberOfHexFrames[0]);
            // A blank second line is reported in a dialog, which is answered OK, and the check
            // reports an error.
            File.WriteAllText(Path.Combine(dir, "RemoteFW.hex"), lines[0] + "\n\n:00000001FF\n");
            manifest.RemoteFirmware.crc = HexFile.GetMD5HashFromFile(Path.Combine(dir, "RemoteFW.hex"));
            using (Dialogs dialogs = new Dialogs(form => DialogResult.OK))
            {
                Assert.True(new HexFile().CheckHexFileCRC(Path.Combine(dir, "RemoteFW.hex"), manifest));
                Assert.Equal(new[] { "Line 2 format not proper" }, dialogs.Texts);
            }
            // With the manifest's BaseFirmware hash overwritten, the check of BaseFW.hex reports
            // an error.
            manifest.BaseFirmware.crc = new string('0', 32);
            Assert.True(new HexFile().CheckHexFileCRC(Path.Combine(dir, "BaseFW.hex"), manifest));
        }

        /// <summary>
        /// Moving from the warning page to the comparison page opens the device session, loads the
        /// remote RAM loader, reads the system ID, and shows package and unit versions. A package
        /// the page calls incorrect stops before any device traffic. A low battery stops with its
        /// reason, and Cancel then closes the wizard and notifies the core of one disconnection.
        /// </summary>
        [Fact]
        public void ComparisonPageOpensTheSessionAndShowsPackageAndSystem()
        {
            using (Dialogs dialogs = new Dialogs(form => DialogResult.OK))
            using (FrameWindow window = BuildKinos())
            {
                KinosDevice device = window.KinosCore.Device;
                using (FirmwareUpdate wizard = Wizard(window))
                {
                    Choose(wizard, Zip(Package("Compare"), window));
                    Next(wizard);
                    Control page = Page(wizard);
                    Assert.True(Button(wizard, "btnNext").Enabled);
                    // The firmware version comes from the manifest, and the loader version from
                    // the RemoteLoader entry.
                    Assert.Equal("02.01.0000.0000", Text(page, "lbBaseFWVersionValue"));
                    Assert.Equal("01.05.0000.0000", Text(page, "lbRemoteRAMLoaderValue"));
                    Assert.Equal("readme.txt", Text(page, "linklblReadMe"));
                    // The readme path points directly into the temp folder.
                    Assert.Equal(Path.Combine(Path.GetTempPath(), "readme.txt"), Field(page, "readMeFilePath"));
                    Control base1 = Find<Control>(page, "getSystemIDBase1");
                    Assert.Equal(Resources.FW_Update_Base1Update + " [C4 7F 51 00 00 11]", Text(base1, "gbBase"));
                    Assert.Equal("2.0.0.0", Text(base1, "lbSystemBaseFWVersionValue"));
                    Assert.Equal("1.2", Text(base1, "lbBaseHardwareVersionValue"));
                    // A single system has no second base, so its group is hidden.
                    Assert.False(Find<Control>(page, "getSystemIDBase2").Visible);
                    Assert.Equal("2.0.0.0", Text(Find<Control>(page, "getSystemIDRemote"), "lbSystemRemoteFWVersionValue"));
                    // 684 bytes is the RemoteLoader stream traced in the framing test, here sent
                    // in 4 frames.
                    Assert.Equal(new[] { "Start System", "Start System", "Start RAMLoaderRemote 684 bytes", "End RAMLoaderRemote 684 bytes in 4 frames", "busy: Read system ID" },
                        device.FirmwareEvents);
                    // The session stays open after the page is shown.
                    Assert.True(device.FirmwareSessionOpen);
                }

                // The event count is kept to show that the next wizard adds no events.
                int events = device.FirmwareEvents.Count;
                using (FirmwareUpdate wizard = Wizard(window))
                {
                    // This package is named KinosFwBaseFW. The page rejects it as incorrect
                    // without touching the device, as the unchanged event count shows.
                    Choose(wizard, Zip(Package("BaseFW"), window));
                    Next(wizard);
                    Assert.Equal(Resources.FW_Update_IncorrectFWPackage, Text(Page(wizard), "lbReason"));
                    Assert.False(Button(wizard, "btnNext").Enabled);
                    Assert.Equal(events, device.FirmwareEvents.Count);
                }

                // The flag stays set on the device for the next wizard.
                device.BatteryLow = true;
                using (FirmwareUpdate wizard = Wizard(window))
                {
                    Choose(wizard, Zip(Package("LowBattery"), window));
                    Next(wizard);
                    Assert.Equal(Resources.FW_Update_FailureReason_BatteryLow, Text(Page(wizard), "lbReason"));
                    Assert.False(Button(wizard, "btnNext").Enabled);
                    Button(wizard, "btnCancel").PerformClick();
                    // Cancel disposes the wizard immediately and reports one disconnection to the
                    // core.
                    Assert.True(wizard.IsDisposed);
                    Assert.Equal(1, window.KinosCore.DisconnectionNotifications);
                }
            }
        }

        [Fact]
        public void ChoosePageFollowsCompatibilityAndSelectionRules()
        {
            using (Dialogs dialogs = new Dialogs(form => DialogResult.OK))
            using (FrameWindow window = BuildKinos(prepare: core =>
            {
                Tandem(core);
                core.Device.Base2.FirmwareVersion = new Version(2, 1, 0, 0);
                core.Device.Remote.FirmwareVersion = new Version(2, 1, 0, 0);
            }))
            {
                // One zip serves all three wizards; only device values change between them.
                string zip = Zip(Package("Choose"), window);
                using (FirmwareUpdate wizard = ToChoosePage(window, zip))
                {
                    Control page = Page(wizard);
                    CheckBox base1 = Find<CheckBox>(page, "cbBase1Update");
                    Assert.True(base1.Checked && base1.Enabled);
                    // Units already at the package version are disabled, and the same-firmware
                    // texts appear in the error box.
                    Assert.False(Find<CheckBox>(page, "cbBase2Update").Enabled);
                    Assert.Equal(Resources.FW_Update_BaseNotCompatible, Text(page, "lblBase2Update"));
                    Assert.False(Find<CheckBox>(page, "cbRemoteUpdate").Enabled);
                    Assert.Equal(Resources.FW_Update_RemoteNotCompatible, Text(page, "lblRemoteUpdate"));
                    Assert.False(Find<CheckBox>(page, "cbSystemUpdate").Enabled);
                    Assert.Contains(Resources.FW_Update_BaseFWSame.Trim(), Text(page, "richTbErrorInformation"));
                    Assert.Contains(Resources.FW_Update_RemoteFWSame.Trim(), Text(page, "richTbErrorInformation"));
                    // Base1 is the only enabled box here, and the page undoes unchecking it.
                    base1.Checked = false;
                    Assert.True(base1.Checked);
                }

                window.KinosCore.Device.Base2.FirmwareVersion = new Version(2, 0, 0, 0);
                window.KinosCore.Device.Remote.FirmwareVersion = new Version(2, 0, 0, 0);
                using (FirmwareUpdate wizard = ToChoosePage(window, zip))
                {
                    Control page = Page(wizard);
                    CheckBox system = Find<CheckBox>(page, "cbSystemUpdate");
                    CheckBox remote = Find<CheckBox>(page, "cbRemoteUpdate");
                    Assert.True(system.Checked && remote.Checked && Find<CheckBox>(page, "cbBase2Update").Checked);
                    // Unchecking the remote shows a message and clears the system box but keeps
                    // both bases. Checking it again restores the system box.
                    remote.Checked = false;
                    Assert.Contains(Resources.Message_FW_Update_DeviceSelectionUnchecked, dialogs.Texts);
                    Assert.False(system.Checked);
                    Assert.True(Find<CheckBox>(page, "cbBase1Update").Checked && Find<CheckBox>(page, "cbBase2Update").Checked);
                    remote.Checked = true;
                    Assert.True(system.Checked);
                }

                // 2.0 is above the 1.9 upper bound the package gives the remote hardware.
                window.KinosCore.Device.Remote.HardwareVersion = new Version(2, 0);
                using (FirmwareUpdate wizard = ToChoosePage(window, zip))
                {
                    Control page = Page(wizard);
                    Assert.Equal(Resources.FW_Update_ConfigSoftwareNotCompatible, Text(page, "lblSystemUpdate"));
                    Assert.Contains(Resources.FW_Update_ConfigSoftNotCompatabileWithRemoteHW.Trim(), Text(page, "richTbErrorInformation"));
                    // No box stays enabled, Next is off, and Cancel reads Close.
                    Assert.DoesNotContain(new[] { "cbSystemUpdate", "cbBase1Update", "cbBase2Update", "cbRemoteUpdate" }, box => Find<CheckBox>(page, box).Enabled);
                    Assert.False(Button(wizard, "btnNext").Enabled);
                    Assert.Equal(Resources.Button_Close, Button(wizard, "btnCancel").Text);
                }
            }
        }

        /// <summary>
        /// Calls CompatibilityCheck directly with a manifest built in code and a device's encoded
        /// system ID, changing one device value at a time.
        /// </summary>
        [Fact]
        public void CompatibilityRanges()
        {
            using (Dialogs dialogs = new Dialogs(form => DialogResult.OK))
            {
                PackageManifest manifest = new PackageManifest();
                manifest.Compatibility.Base.version = "02.01.0000.0000";
                manifest.Compatibility.Base.BaseHardwareVersion = new VersionRange { version = "1.1", higherVersion = "1.9", isHigherVersionCompatible = true };
                manifest.Compatibility.Base.BaseBLEStackVersion = new VersionRange { version = "01.02.0000.0000" };
                manifest.Compatibility.Remote.version = "02.01.0000.0000";
                manifest.Compatibility.Remote.RemoteHardwareVersion = new VersionRange { version = "1.0" };
                manifest.Compatibility.Remote.RemoteBLEStackVersion = new VersionRange { version = "1.0" };
                manifest.Compatibility.Remote.RemoteKCFVersion = new VersionRange { version = "01.01.0000.0000" };
                KinosDevice device = new KinosDevice();
                // The device's system ID bytes are turned into a hex string without dashes and
                // then decoded.
                Func<GetSystemID> decoded = () =>
                {
                    GetSystemID id = new GetSystemID();
                    id.DecodeGetSystemIDResponse(BitConverter.ToString(device.SystemId).Replace("-", string.Empty));
                    return id;
                };
                // Returns null when Base1 passes, otherwise the reason text.
                Func<string, string> base1 = hardware =>
                {
                    device.Base1.HardwareVersion = new Version(hardware);
                    string reason;
                    return new CompatibilityCheck().CompatibilityCheckForBase1(decoded(), manifest, out reason) ? null : reason;
                };
                // Both bounds are inclusive, so 1.1 and 1.9 pass.
                Assert.Null(base1("1.1"));
                Assert.Null(base1("1.9"));
                // Versions compare numerically: 1.10 has minor 10, above 9, so it fails, as does
                // 1.0, which is below 1.1.
                Assert.Equal(Resources.FW_Update_BaseHWNotCompatible + "\r\n", base1("1.10"));
                Assert.Equal(Resources.FW_Update_BaseHWNotCompatible + "\r\n", base1("1.0"));
                device.Base1.BleStackVersion = new Version(1, 1, 99, 99);
                Assert.Equal(Resources.FW_Update_BaseBLEStackNotCompatible + "\r\n", base1("1.2"));
                // With the RAM loader running, the same BLE version no longer fails.
                device.Base1.RamLoaderRunning = true;
                Assert.Null(base1("1.2"));
                device.Base1.RamLoaderRunning = false;
                device.Base1.BleStackVersion = new Version(9, 0, 0, 0);
                device.Base1.FirmwareVersion = new Version(2, 1, 0, 0);
                // A firmware equal to the package version is reported as the same firmware.
                Assert.Equal(Resources.FW_Update_BaseFWSame + "\r\n", base1("1.2"));
                device.Base1.FirmwareVersion = new Version(1, 1, 0, 0);
                // A firmware of 1.1 returns the not-supported text, without the line break the
                // other reasons end with.
                Assert.Equal(Resources.FW_Update_BaseNotSupported, base1("1.2"));

                string message;
                // The device's KCF version is below the 01.01 minimum. Once the remote firmware is
                // marked invalid, the check passes instead.
                Assert.False(new CompatibilityCheck().CompatibilityCheckForRemote(decoded(), manifest, out message));
                Assert.Equal(Resources.FW_Update_RemoteKcfNotCompatible + "\r\n", message);
                device.Remote.FirmwareValid = false;
                Assert.True(new CompatibilityCheck().CompatibilityCheckForRemote(decoded(), manifest, out message));

                device.Base1.FirmwareVersion = new Version(2, 0, 0, 0);
                // An empty upper bound while isHigherVersionCompatible is still true makes the
                // manifest corrupt. Two checks on one instance show the corrupted message only
                // once.
                manifest.Compatibility.Base.BaseHardwareVersion.higherVersion = string.Empty;
                CompatibilityCheck check = new CompatibilityCheck();
                Assert.False(check.CompatibilityCheckForBase1(decoded(), manifest, out message));
                Assert.False(check.CompatibilityCheckForBase1(decoded(), manifest, out message));
                Assert.Single(dialogs.Texts, Resources.FW_Update_ManifestFileCorrupted);
            }
        }

        /// <summary>
        /// Takes a single system through the whole update. Progress reaches 100%, the success
        /// message lists Base1 and the remote, both carry the new firmware, the session is closed
        /// and Cancel is off. Next then shows the finish page, and its Finish disposes the wizard.
        /// </summary>
        [Fact]
        public void SingleSystemIsUpdatedAndSummarised()
        {
            using (Dialogs dialogs = new Dialogs(form => DialogResult.OK))
            using (FrameWindow window = BuildKinos(prepare: core =>
            {
                // BaseLoaderFramesBusy is also set in the tandem test, and the update still
                // succeeds in both tests.
                core.Device.BusyAnswersAfterImage = 0;
                core.Device.BaseLoaderFramesBusy = true;
            }))
            {
                KinosDevice device = window.KinosCore.Device;
                // Not in a using block, because the final Finish disposes the wizard, as the test
                // asserts.
                FirmwareUpdate wizard = ToChoosePage(window, Zip(Package("Single"), window));
                // A single system starts with the system box checked.
                Assert.True(Find<CheckBox>(Page(wizard), "cbSystemUpdate").Checked);
                Next(wizard);
                Control page = Page(wizard);
                Assert.IsType<UpdateProgress>(page);
                Assert.Equal("100%", Text(page, "lblProgress"));
                Assert.Contains(dialogs.Texts, text => text.StartsWith(Resources.FW_Update_Successful_Msg) && text.Contains("1." + Resources.FW_Update_Base1Update + " [C4 7F 51 00 00 11]")
                    && text.Contains("2." + Resources.FW_RemoteID + " [C4 7F 51 00 00 10]"));
                Assert.Equal(new Version(2, 1, 0, 0), device.Base1.FirmwareVersion);
                // The remote's version is also reported as the string 002.001.
                Assert.Equal("002.001", device.RemoteFirmwareVersion);
                Assert.False(device.FirmwareSessionOpen);
                Assert.False(Button(wizard, "btnCancel").Enabled);

                Next(wizard);
                // The finish page is read as the userPanel's first child, not through currentPage.
                Assert.IsType<FinishUpdate>(wizard.Controls.Find("userPanel", false)[0].Controls[0]);
                Assert.Equal(Resources.Button_Finish, Button(wizard, "btnNext").Text);
                Next(wizard);
                Assert.True(wizard.IsDisposed);
            }
        }

        /// <summary>
        /// A tandem system with a two-loader 02.02 package. Progress only rises and ends at 100.
        /// The success message lists Base1, Base2 and the remote in that order, and all three reach
        /// 2.2.0.0. SetControl can also change a unit's icon.
        /// </summary>
        [Fact]
        public void TandemBasesWithTwoLoadersAndTheRemoteAreUpdated()
        {
            using (Dialogs dialogs = new Dialogs(form => DialogResult.OK))
            using (FrameWindow window = BuildKinos(prepare: core =>
            {
                Tandem(core);
                core.Device.BaseLoaderFramesBusy = true;
            }))
            {
                KinosDevice device = window.KinosCore.Device;
                using (FirmwareUpdate wizard = ToChoosePage(window, Zip(Package("TandemLoaders", true, "02.02.0000.0000"), window)))
                {
                    // Clicked without Next, so the progress handler below is attached before any
                    // work has been pumped.
                    Button(wizard, "btnNext").PerformClick();
                    List<int> progress = new List<int>();
                    // Records each progress value shown, parsed from text such as 45%.
                    Find<Label>(Page(wizard), "lblProgress").TextChanged += (s, e) => progress.Add(int.Parse(((Label)s).Text.TrimEnd('%')));
                    Idle(wizard);
                    Assert.Equal(progress.OrderBy(p => p), progress);
                    Assert.Equal(100, progress.Last());
                    Assert.Contains(dialogs.Texts, text => text.StartsWith(Resources.FW_Update_Successful_Msg) && text.Contains("1." + Resources.FW_Update_Base1Update + " [C4 7F 51 00 00 11]")
                        && text.Contains("2." + Resources.FW_Update_Base2Update + " [C4 7F 51 00 00 12]") && text.Contains("3." + Resources.FW_RemoteID + " [C4 7F 51 00 00 10]"));
                    // BaseMC2's 300 bytes give 18 records of 22 bytes, one of 18, and the end
                    // record's 6: 420 bytes, sent in 2 frames.
                    Assert.Contains("End RAMLoaderBase2µc2 420 bytes in 2 frames", device.FirmwareEvents);
                    Assert.Equal(new Version(2, 2, 0, 0), device.Base1.FirmwareVersion);
                    Assert.Equal(new Version(2, 2, 0, 0), device.Base2.FirmwareVersion);
                    Assert.Equal(new Version(2, 2, 0, 0), device.Remote.FirmwareVersion);
                    Assert.True(Find<ProgressBar>(Page(wizard), "progBarBase1Update").Visible);
                    PictureBox icon = Find<PictureBox>(Page(wizard), "pBoxBase1Update");
                    ((IPage)Page(wizard)).SetControl("pBoxBase1Update", "image");
                    Idle(wizard);
                    Assert.NotSame(icon.InitialImage, icon.Image);
                }
            }
        }

        /// <summary>
        /// Three failures. A bad record checksum in BaseFW fails Base1 with its reason. Cancel
        /// during the update ends the session before the base firmware ends. With an unreadable
        /// failure code, a refused loader shows the device as not responding.
        /// </summary>
        [Fact]
        public void RefusedUnitShowsItsReasonAndCancelEndsTheSession()
        {
            // Yes answers the cancel confirmation as well as the result messages.
            using (Dialogs dialogs = new Dialogs(form => DialogResult.Yes))
            using (FrameWindow window = BuildKinos(prepare: core => core.Device.BusyAnswersAfterImage = 0))
            {
                KinosDevice device = window.KinosCore.Device;
                string zip = Zip(Package("BadRecord", change: dir =>
                {
                    string[] lines = File.ReadAllLines(Path.Combine(dir, "BaseFW.hex"));
                    lines[40] = lines[40].Substring(0, 9) + (lines[40][9] == '0' ? '1' : '0') + lines[40].Substring(10);
                    File.WriteAllLines(Path.Combine(dir, "BaseFW.hex"), lines);
                }), window);
                using (FirmwareUpdate wizard = ToChoosePage(window, zip))
                {
                    Next(wizard);
                    Control page = Page(wizard);
                    // The hash is taken after the change, so the package verifies and the error
                    // appears only during the update.
                    Assert.Equal(Resources.FW_Update_FailureReason_BaseUpdateErrorHexLineChecksumError, Text(page, "lblBase1Update"));
                    Assert.Contains(Resources.FW_Update_Msg_Failure + "1. " + Resources.FW_Update_Base1Update + " [C4 7F 51 00 00 11]", dialogs.Texts.Last());
                    Assert.Equal(Resources.Button_Finish, Button(wizard, "btnNext").Text);
                    Assert.False(device.Base1.FirmwareValid);
                    // The remote still ends at the package's 2.1.0.0.
                    Assert.Equal(new Version(2, 1, 0, 0), device.Remote.FirmwareVersion);
                }

                // Not in a using block, because Cancel disposes this wizard.
                FirmwareUpdate cancelled = ToChoosePage(window, Zip(Package("Cancelled"), window));
                int before = device.FirmwareEvents.Count;
                // Kept before clicking so the test can wait on it after the wizard is disposed.
                BackgroundWorker worker = (BackgroundWorker)Field(cancelled, "worker");
                Button(cancelled, "btnNext").PerformClick();
                // Cancel is clicked once the Base1 RAM loader transfer has started. ToArray copies
                // the events so they are read at one moment.
                WaitFor(() => device.FirmwareEvents.ToArray().Skip(before).Any(e => e.StartsWith("Start RAMLoaderBase1")));
                Button(cancelled, "btnCancel").PerformClick();
                Assert.Contains(Resources.Message_FWUpdateButtonCancelClick, dialogs.Texts);
                Assert.True(cancelled.IsDisposed);
                Assert.False(device.FirmwareSessionOpen);
                Assert.Equal(1, window.KinosCore.DisconnectionNotifications);
                WaitFor(() => !worker.IsBusy);
                // Nothing after the cancel ends the Base1 firmware.
                Assert.DoesNotContain(device.FirmwareEvents.Skip(before), e => e.StartsWith("End FWBase1"));

                // Makes the device's failure code unreadable for the next wizard.
                device.FailureCodeUnreadable = true;
                before = device.FirmwareEvents.Count;
                string unended = Zip(Package("Unended", true, change: dir =>
                {
                    string[] lines = File.ReadAllLines(Path.Combine(dir, "BaseMC2.hex"));
                    // Drops BaseMC2.hex's last line, the end record, inside change so the hash
                    // still matches.
                    File.WriteAllLines(Path.Combine(dir, "BaseMC2.hex"), lines.Take(lines.Length - 1));
                }), window);
                using (FirmwareUpdate wizard = ToChoosePage(window, unended))
                {
                    Next(wizard);
                    // The device refuses the end of the second loader with a file CRC error. The
                    // label shows not responding, and no Base1 firmware transfer follows.
                    Assert.Contains("refused End RAMLoaderBase1µc2: BaseUpdateErrorIncorrectFileCRC", device.FirmwareEvents.Skip(before));
                    Assert.Equal(Resources.FW_Update_DeviceNotResponding, Text(Page(wizard), "lblBase1Update"));
                    Assert.DoesNotContain(device.FirmwareEvents.Skip(before), e => e.Contains("FWBase1"));
                }
            }
        }
    }
}
