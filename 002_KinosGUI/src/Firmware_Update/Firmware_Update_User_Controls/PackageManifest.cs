namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    /// <summary>
    /// The manifest of a firmware package, read with XmlSerializer from the package file whose
    /// path contains "manifest". The XML elements are named after the members:
    /// &lt;PackageManifest&gt; with &lt;PackageName&gt;, &lt;cbTwoBaseFiles&gt;, one element per
    /// image file (&lt;BaseFirmware&gt;, &lt;BaseRAMLoader&gt;, &lt;BaseMicroController1RAMLoader&gt;,
    /// &lt;BaseMicroController2RAMLoader&gt;, &lt;RemoteFirmware&gt;, &lt;RemoteRAMLoader&gt;, each
    /// with &lt;Name&gt;, &lt;Version&gt; and &lt;crc&gt;) and &lt;Compatibility&gt;.
    /// Every part is created by the constructors, so an element that the file leaves out reads as
    /// empty (its Name and versions null) instead of null.
    /// </summary>
    public class PackageManifest
    {
        public PackageManifest()
        {
            this.BaseFirmware = new BaseFirmware();
            this.BaseRAMLoader = new BaseRAMLoader();
            this.BaseMicroController1RAMLoader = new BaseMicroController1RAMLoader();
            this.BaseMicroController2RAMLoader = new BaseMicroController2RAMLoader();
            this.RemoteFirmware = new RemoteFirmware();
            this.RemoteRAMLoader = new RemoteRAMLoader();
            this.Compatibility = new PackageCompatibility();
        }

        /// <summary>
        /// Name of the package as shown on the comparison page.
        /// </summary>
        public string PackageName { get; set; }

        /// <summary>
        /// True when the base is loaded through two RAM loaders, one per microcontroller
        /// (BaseMicroController1RAMLoader and BaseMicroController2RAMLoader, five hex files in
        /// all); false when it has one BaseRAMLoader (four hex files).
        /// </summary>
        public bool cbTwoBaseFiles { get; set; }

        /// <summary>
        /// Firmware of the bases.
        /// </summary>
        public BaseFirmware BaseFirmware { get; set; }

        /// <summary>
        /// RAM loader of a base with one loader.
        /// </summary>
        public BaseRAMLoader BaseRAMLoader { get; set; }

        /// <summary>
        /// RAM loader of the first microcontroller of a base with two loaders.
        /// </summary>
        public BaseMicroController1RAMLoader BaseMicroController1RAMLoader { get; set; }

        /// <summary>
        /// RAM loader of the second microcontroller of a base with two loaders.
        /// </summary>
        public BaseMicroController2RAMLoader BaseMicroController2RAMLoader { get; set; }

        /// <summary>
        /// Firmware of the remote.
        /// </summary>
        public RemoteFirmware RemoteFirmware { get; set; }

        /// <summary>
        /// RAM loader of the remote.
        /// </summary>
        public RemoteRAMLoader RemoteRAMLoader { get; set; }

        /// <summary>
        /// The version ranges of the devices this package may be installed on.
        /// </summary>
        public PackageCompatibility Compatibility { get; set; }
    }

    /// <summary>
    /// One hex file of the package.
    /// </summary>
    public class PackageFileEntry
    {
        /// <summary>
        /// File name without its ".hex" extension (case-sensitive).
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Version of the image, e.g. "02.01.0000.0000".
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// MD5 of the whole file as 32 lowercase hex digits.
        /// </summary>
        public string crc { get; set; }
    }

    /// <summary>
    /// The base firmware file.
    /// </summary>
    public class BaseFirmware : PackageFileEntry
    {
    }

    /// <summary>
    /// The base RAM loader file (base with one loader).
    /// </summary>
    public class BaseRAMLoader : PackageFileEntry
    {
    }

    /// <summary>
    /// The RAM loader file of the first base microcontroller.
    /// </summary>
    public class BaseMicroController1RAMLoader : PackageFileEntry
    {
    }

    /// <summary>
    /// The RAM loader file of the second base microcontroller.
    /// </summary>
    public class BaseMicroController2RAMLoader : PackageFileEntry
    {
    }

    /// <summary>
    /// The remote firmware file.
    /// </summary>
    public class RemoteFirmware : PackageFileEntry
    {
    }

    /// <summary>
    /// The remote RAM loader file.
    /// </summary>
    public class RemoteRAMLoader : PackageFileEntry
    {
    }

    /// <summary>
    /// A version range: a device version passes when it is at least <see cref="version"/> and,
    /// when <see cref="isHigherVersionCompatible"/> is true, at most <see cref="higherVersion"/>
    /// (both ends included). Hardware versions have two parts ("1.2"), the others four
    /// ("1.2.304.506").
    /// </summary>
    public class VersionRange
    {
        /// <summary>
        /// Lowest version that passes.
        /// </summary>
        public string version { get; set; }

        /// <summary>
        /// Highest version that passes, used when isHigherVersionCompatible is true.
        /// </summary>
        public string higherVersion { get; set; }

        /// <summary>
        /// True when the range has an upper end.
        /// </summary>
        public bool isHigherVersionCompatible { get; set; }
    }

    /// <summary>
    /// The compatibility part of the manifest.
    /// </summary>
    public class PackageCompatibility
    {
        public PackageCompatibility()
        {
            this.ConfigurationSoftware = new ConfigurationSoftwareCompatibility();
            this.Base = new BaseCompatibility();
            this.Remote = new RemoteCompatibility();
        }

        /// <summary>
        /// Device versions this configuration software can update.
        /// </summary>
        public ConfigurationSoftwareCompatibility ConfigurationSoftware { get; set; }

        /// <summary>
        /// Base versions the package firmware can be installed on.
        /// </summary>
        public BaseCompatibility Base { get; set; }

        /// <summary>
        /// Remote versions the package firmware can be installed on.
        /// </summary>
        public RemoteCompatibility Remote { get; set; }
    }

    /// <summary>
    /// Device versions the configuration software can update.
    /// </summary>
    public class ConfigurationSoftwareCompatibility
    {
        public ConfigurationSoftwareCompatibility()
        {
            this.BaseHardwareVersion = new VersionRange();
            this.BaseBLEStackVersion = new VersionRange();
            this.RemoteHardwareVersion = new VersionRange();
            this.RemoteBLEStackVersion = new VersionRange();
            this.RemoteKCFVersion = new VersionRange();
        }

        public VersionRange BaseHardwareVersion { get; set; }

        public VersionRange BaseBLEStackVersion { get; set; }

        public VersionRange RemoteHardwareVersion { get; set; }

        public VersionRange RemoteBLEStackVersion { get; set; }

        public VersionRange RemoteKCFVersion { get; set; }
    }

    /// <summary>
    /// Base versions the package firmware can be installed on.
    /// </summary>
    public class BaseCompatibility
    {
        public BaseCompatibility()
        {
            this.BaseHardwareVersion = new VersionRange();
            this.BaseBLEStackVersion = new VersionRange();
        }

        /// <summary>
        /// Version of the base firmware in the package; a base that already runs it is not
        /// updated.
        /// </summary>
        public string version { get; set; }

        public VersionRange BaseHardwareVersion { get; set; }

        public VersionRange BaseBLEStackVersion { get; set; }
    }

    /// <summary>
    /// Remote versions the package firmware can be installed on.
    /// </summary>
    public class RemoteCompatibility
    {
        public RemoteCompatibility()
        {
            this.RemoteHardwareVersion = new VersionRange();
            this.RemoteBLEStackVersion = new VersionRange();
            this.RemoteKCFVersion = new VersionRange();
        }

        /// <summary>
        /// Version of the remote firmware in the package; a remote that already runs it is not
        /// updated.
        /// </summary>
        public string version { get; set; }

        public VersionRange RemoteHardwareVersion { get; set; }

        public VersionRange RemoteBLEStackVersion { get; set; }

        public VersionRange RemoteKCFVersion { get; set; }
    }
}
