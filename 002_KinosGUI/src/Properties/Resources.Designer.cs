namespace KinosGUI.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("KinosGUI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap _1 {
            get {
                object obj = ResourceManager.GetObject("_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _1_Hori {
            get {
                object obj = ResourceManager.GetObject("_1_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _1_Vert {
            get {
                object obj = ResourceManager.GetObject("_1_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _10 {
            get {
                object obj = ResourceManager.GetObject("_10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _10_7 {
            get {
                object obj = ResourceManager.GetObject("_10_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _10_7_Hori {
            get {
                object obj = ResourceManager.GetObject("_10_7_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _10_7_Vert {
            get {
                object obj = ResourceManager.GetObject("_10_7_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _10_Hori {
            get {
                object obj = ResourceManager.GetObject("_10_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _10_Vert {
            get {
                object obj = ResourceManager.GetObject("_10_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _11 {
            get {
                object obj = ResourceManager.GetObject("_11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _11_7 {
            get {
                object obj = ResourceManager.GetObject("_11_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _11_7_Hori {
            get {
                object obj = ResourceManager.GetObject("_11_7_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _11_7_Vert {
            get {
                object obj = ResourceManager.GetObject("_11_7_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _11_Hori {
            get {
                object obj = ResourceManager.GetObject("_11_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _11_Vert {
            get {
                object obj = ResourceManager.GetObject("_11_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _12 {
            get {
                object obj = ResourceManager.GetObject("_12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _12_7 {
            get {
                object obj = ResourceManager.GetObject("_12_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _12_7_Hori {
            get {
                object obj = ResourceManager.GetObject("_12_7_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _12_7_Vert {
            get {
                object obj = ResourceManager.GetObject("_12_7_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _12_Hori {
            get {
                object obj = ResourceManager.GetObject("_12_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _12_Vert {
            get {
                object obj = ResourceManager.GetObject("_12_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _13 {
            get {
                object obj = ResourceManager.GetObject("_13", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _13_7 {
            get {
                object obj = ResourceManager.GetObject("_13_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _13_7_Hori {
            get {
                object obj = ResourceManager.GetObject("_13_7_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _13_7_Vert {
            get {
                object obj = ResourceManager.GetObject("_13_7_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _13_Hori {
            get {
                object obj = ResourceManager.GetObject("_13_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _13_Vert {
            get {
                object obj = ResourceManager.GetObject("_13_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _14 {
            get {
                object obj = ResourceManager.GetObject("_14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _14_7 {
            get {
                object obj = ResourceManager.GetObject("_14_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _14_7_Hori {
            get {
                object obj = ResourceManager.GetObject("_14_7_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _14_7_Vert {
            get {
                object obj = ResourceManager.GetObject("_14_7_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _14_Hori {
            get {
                object obj = ResourceManager.GetObject("_14_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _14_Vert {
            get {
                object obj = ResourceManager.GetObject("_14_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _15 {
            get {
                object obj = ResourceManager.GetObject("_15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _15_7 {
            get {
                object obj = ResourceManager.GetObject("_15_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _15_7_Hori {
            get {
                object obj = ResourceManager.GetObject("_15_7_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _15_7_Vert {
            get {
                object obj = ResourceManager.GetObject("_15_7_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _15_Hori {
            get {
                object obj = ResourceManager.GetObject("_15_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _15_Vert {
            get {
                object obj = ResourceManager.GetObject("_15_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _1H {
            get {
                object obj = ResourceManager.GetObject("_1H", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _1H_Hori {
            get {
                object obj = ResourceManager.GetObject("_1H_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _1H_Vert {
            get {
                object obj = ResourceManager.GetObject("_1H_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _2 {
            get {
                object obj = ResourceManager.GetObject("_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _2_Hori {
            get {
                object obj = ResourceManager.GetObject("_2_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _2_Vert {
            get {
                object obj = ResourceManager.GetObject("_2_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _2H {
            get {
                object obj = ResourceManager.GetObject("_2H", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _2H_Hori {
            get {
                object obj = ResourceManager.GetObject("_2H_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _2H_Vert {
            get {
                object obj = ResourceManager.GetObject("_2H_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3 {
            get {
                object obj = ResourceManager.GetObject("_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3_Hori {
            get {
                object obj = ResourceManager.GetObject("_3_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3_Vert {
            get {
                object obj = ResourceManager.GetObject("_3_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3H {
            get {
                object obj = ResourceManager.GetObject("_3H", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3H_Hori {
            get {
                object obj = ResourceManager.GetObject("_3H_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3H_Vert {
            get {
                object obj = ResourceManager.GetObject("_3H_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _4 {
            get {
                object obj = ResourceManager.GetObject("_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _4_Hori {
            get {
                object obj = ResourceManager.GetObject("_4_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _4_Vert {
            get {
                object obj = ResourceManager.GetObject("_4_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _4H {
            get {
                object obj = ResourceManager.GetObject("_4H", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _4H_Hori {
            get {
                object obj = ResourceManager.GetObject("_4H_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _4H_Vert {
            get {
                object obj = ResourceManager.GetObject("_4H_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _5 {
            get {
                object obj = ResourceManager.GetObject("_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _5_7 {
            get {
                object obj = ResourceManager.GetObject("_5_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _5_7_Hori {
            get {
                object obj = ResourceManager.GetObject("_5_7_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _5_7_Vert {
            get {
                object obj = ResourceManager.GetObject("_5_7_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _5_Hori {
            get {
                object obj = ResourceManager.GetObject("_5_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _5_Vert {
            get {
                object obj = ResourceManager.GetObject("_5_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _6 {
            get {
                object obj = ResourceManager.GetObject("_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _6_7 {
            get {
                object obj = ResourceManager.GetObject("_6_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _6_7_Hori {
            get {
                object obj = ResourceManager.GetObject("_6_7_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _6_7_Vert {
            get {
                object obj = ResourceManager.GetObject("_6_7_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _6_Hori {
            get {
                object obj = ResourceManager.GetObject("_6_Hori", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _6_Vert {
            get {
                object obj = ResourceManager.GetObject("_6_Vert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _61 {
            get {
                object obj = ResourceManager.GetObject("_61", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _7 {
            get {
                object obj = ResourceManager.GetObject("_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _71 {
            get {
                object obj = ResourceManager.GetObject("_71", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _8 {
            get {
                object obj = ResourceManager.GetObject("_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _9 {
            get {
                object obj = ResourceManager.GetObject("_9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Alarm_ActiveState {
            get {
                return ResourceManager.GetString("Alarm_ActiveState", resourceCulture);
            }
        }
        
        internal static string Alarm_BaseIntputs {
            get {
                return ResourceManager.GetString("Alarm_BaseIntputs", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Alarm_Custom {
            get {
                object obj = ResourceManager.GetObject("Alarm_Custom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Alarm_High {
            get {
                return ResourceManager.GetString("Alarm_High", resourceCulture);
            }
        }
        
        internal static string Alarm_Low {
            get {
                return ResourceManager.GetString("Alarm_Low", resourceCulture);
            }
        }
        
        internal static string AlarmAssignment {
            get {
                return ResourceManager.GetString("AlarmAssignment", resourceCulture);
            }
        }
        
        internal static string AlarmAssignment_Alarm_Already_Assigned {
            get {
                return ResourceManager.GetString("AlarmAssignment_Alarm_Already_Assigned", resourceCulture);
            }
        }
        
        internal static string AlarmAssignment_Alarm_Cable_Slack {
            get {
                return ResourceManager.GetString("AlarmAssignment_Alarm_Cable_Slack", resourceCulture);
            }
        }
        
        internal static string AlarmAssignment_Alarm_Overloaded {
            get {
                return ResourceManager.GetString("AlarmAssignment_Alarm_Overloaded", resourceCulture);
            }
        }
        
        internal static string AlarmAssignment_Alarm_Overwind {
            get {
                return ResourceManager.GetString("AlarmAssignment_Alarm_Overwind", resourceCulture);
            }
        }
        
        internal static string AlarmAssignment_Ararm_Custom {
            get {
                return ResourceManager.GetString("AlarmAssignment_Ararm_Custom", resourceCulture);
            }
        }
        
        internal static string AlarmAssignment_Ararm_Overspeed {
            get {
                return ResourceManager.GetString("AlarmAssignment_Ararm_Overspeed", resourceCulture);
            }
        }
        
        internal static string AlarmAssignment_Input_Already_Assigned {
            get {
                return ResourceManager.GetString("AlarmAssignment_Input_Already_Assigned", resourceCulture);
            }
        }
        
        internal static string AlarmAssignment_Input_Assigned {
            get {
                return ResourceManager.GetString("AlarmAssignment_Input_Assigned", resourceCulture);
            }
        }
        
        internal static string AlarmAssignment_Pre_Alarm_Overload {
            get {
                return ResourceManager.GetString("AlarmAssignment_Pre_Alarm_Overload", resourceCulture);
            }
        }
        
        internal static string AlarmAssignment_Pre_Alarm_Overwind {
            get {
                return ResourceManager.GetString("AlarmAssignment_Pre_Alarm_Overwind", resourceCulture);
            }
        }
        
        internal static string Base_1 {
            get {
                return ResourceManager.GetString("Base_1", resourceCulture);
            }
        }
        
        internal static string Base_2 {
            get {
                return ResourceManager.GetString("Base_2", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap boite1 {
            get {
                object obj = ResourceManager.GetObject("boite1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Button_Cancel {
            get {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
            }
        }
        
        internal static string Button_Close {
            get {
                return ResourceManager.GetString("Button_Close", resourceCulture);
            }
        }
        
        internal static string Button_Finish {
            get {
                return ResourceManager.GetString("Button_Finish", resourceCulture);
            }
        }
        
        internal static string Button_Next {
            get {
                return ResourceManager.GetString("Button_Next", resourceCulture);
            }
        }
        
        internal static string Button_Update {
            get {
                return ResourceManager.GetString("Button_Update", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Cableslack {
            get {
                object obj = ResourceManager.GetObject("Cableslack", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CurrentXmlElementRemoteButton {
            get {
                return ResourceManager.GetString("CurrentXmlElementRemoteButton", resourceCulture);
            }
        }
        
        internal static string Cyclic_Refresh {
            get {
                return ResourceManager.GetString("Cyclic_Refresh", resourceCulture);
            }
        }
        
        internal static string DDXML_REGISTRY_KEY {
            get {
                return ResourceManager.GetString("DDXML_REGISTRY_KEY", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Device_ver {
            get {
                object obj = ResourceManager.GetObject("Device_ver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Dialog_Title_Error {
            get {
                return ResourceManager.GetString("Dialog_Title_Error", resourceCulture);
            }
        }
        
        internal static string Dialog_Title_Warning {
            get {
                return ResourceManager.GetString("Dialog_Title_Warning", resourceCulture);
            }
        }
        
        internal static string DTM_REGISTRY_PATH {
            get {
                return ResourceManager.GetString("DTM_REGISTRY_PATH", resourceCulture);
            }
        }
        
        internal static string DTMDescription {
            get {
                return ResourceManager.GetString("DTMDescription", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon DynamicValue {
            get {
                object obj = ResourceManager.GetObject("DynamicValue", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string ERROR_MESSAGE_ACCESS_SEQUENCE {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_ACCESS_SEQUENCE", resourceCulture);
            }
        }
        
        internal static string ERROR_TITLE {
            get {
                return ResourceManager.GetString("ERROR_TITLE", resourceCulture);
            }
        }
        
        internal static string Filter_Firmware_Package {
            get {
                return ResourceManager.GetString("Filter_Firmware_Package", resourceCulture);
            }
        }
        
        internal static string FW_RemoteID {
            get {
                return ResourceManager.GetString("FW_RemoteID", resourceCulture);
            }
        }
        
        internal static string FW_Update_Base {
            get {
                return ResourceManager.GetString("FW_Update_Base", resourceCulture);
            }
        }
        
        internal static string FW_Update_Base1Update {
            get {
                return ResourceManager.GetString("FW_Update_Base1Update", resourceCulture);
            }
        }
        
        internal static string FW_Update_Base2Update {
            get {
                return ResourceManager.GetString("FW_Update_Base2Update", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseBLEStackNotCompatible {
            get {
                return ResourceManager.GetString("FW_Update_BaseBLEStackNotCompatible", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseFirmwareFileCorrupted {
            get {
                return ResourceManager.GetString("FW_Update_BaseFirmwareFileCorrupted", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseFWDownloaded {
            get {
                return ResourceManager.GetString("FW_Update_BaseFWDownloaded", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseFWSame {
            get {
                return ResourceManager.GetString("FW_Update_BaseFWSame", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseHWNotCompatible {
            get {
                return ResourceManager.GetString("FW_Update_BaseHWNotCompatible", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseMC1RAMLoaderDownloaded {
            get {
                return ResourceManager.GetString("FW_Update_BaseMC1RAMLoaderDownloaded", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseMC1RAMLoaderFileCorrupted {
            get {
                return ResourceManager.GetString("FW_Update_BaseMC1RAMLoaderFileCorrupted", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseMC2RAMLoaderDownloaded {
            get {
                return ResourceManager.GetString("FW_Update_BaseMC2RAMLoaderDownloaded", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseMC2RAMLoaderFileCorrupted {
            get {
                return ResourceManager.GetString("FW_Update_BaseMC2RAMLoaderFileCorrupted", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseNotCompatible {
            get {
                return ResourceManager.GetString("FW_Update_BaseNotCompatible", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseNotConnected {
            get {
                return ResourceManager.GetString("FW_Update_BaseNotConnected", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseNotSupported {
            get {
                return ResourceManager.GetString("FW_Update_BaseNotSupported", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseRAMLoaderDownloaded {
            get {
                return ResourceManager.GetString("FW_Update_BaseRAMLoaderDownloaded", resourceCulture);
            }
        }
        
        internal static string FW_Update_BaseRAMLoaderFileCorrupted {
            get {
                return ResourceManager.GetString("FW_Update_BaseRAMLoaderFileCorrupted", resourceCulture);
            }
        }
        
        internal static string FW_Update_CannotConnectToDevice {
            get {
                return ResourceManager.GetString("FW_Update_CannotConnectToDevice", resourceCulture);
            }
        }
        
        internal static string FW_Update_ConfigSoftNotCompatabileWithBase1BLEStack {
            get {
                return ResourceManager.GetString("FW_Update_ConfigSoftNotCompatabileWithBase1BLEStack", resourceCulture);
            }
        }
        
        internal static string FW_Update_ConfigSoftNotCompatabileWithBase1FW {
            get {
                return ResourceManager.GetString("FW_Update_ConfigSoftNotCompatabileWithBase1FW", resourceCulture);
            }
        }
        
        internal static string FW_Update_ConfigSoftNotCompatabileWithBase1HW {
            get {
                return ResourceManager.GetString("FW_Update_ConfigSoftNotCompatabileWithBase1HW", resourceCulture);
            }
        }
        
        internal static string FW_Update_ConfigSoftNotCompatabileWithBase2BLEStack {
            get {
                return ResourceManager.GetString("FW_Update_ConfigSoftNotCompatabileWithBase2BLEStack", resourceCulture);
            }
        }
        
        internal static string FW_Update_ConfigSoftNotCompatabileWithBase2FW {
            get {
                return ResourceManager.GetString("FW_Update_ConfigSoftNotCompatabileWithBase2FW", resourceCulture);
            }
        }
        
        internal static string FW_Update_ConfigSoftNotCompatabileWithBase2HW {
            get {
                return ResourceManager.GetString("FW_Update_ConfigSoftNotCompatabileWithBase2HW", resourceCulture);
            }
        }
        
        internal static string FW_Update_ConfigSoftNotCompatabileWithRemoteBLEStack {
            get {
                return ResourceManager.GetString("FW_Update_ConfigSoftNotCompatabileWithRemoteBLEStack", resourceCulture);
            }
        }
        
        internal static string FW_Update_ConfigSoftNotCompatabileWithRemoteFW {
            get {
                return ResourceManager.GetString("FW_Update_ConfigSoftNotCompatabileWithRemoteFW", resourceCulture);
            }
        }
        
        internal static string FW_Update_ConfigSoftNotCompatabileWithRemoteHW {
            get {
                return ResourceManager.GetString("FW_Update_ConfigSoftNotCompatabileWithRemoteHW", resourceCulture);
            }
        }
        
        internal static string FW_Update_ConfigSoftNotCompatabileWithRemoteKCF {
            get {
                return ResourceManager.GetString("FW_Update_ConfigSoftNotCompatabileWithRemoteKCF", resourceCulture);
            }
        }
        
        internal static string FW_Update_ConfigSoftwareNotCompatible {
            get {
                return ResourceManager.GetString("FW_Update_ConfigSoftwareNotCompatible", resourceCulture);
            }
        }
        
        internal static string FW_Update_DeviceBusy {
            get {
                return ResourceManager.GetString("FW_Update_DeviceBusy", resourceCulture);
            }
        }
        
        internal static string FW_Update_DeviceNotResponding {
            get {
                return ResourceManager.GetString("FW_Update_DeviceNotResponding", resourceCulture);
            }
        }
        
        internal static string FW_Update_DispSysInfo {
            get {
                return ResourceManager.GetString("FW_Update_DispSysInfo", resourceCulture);
            }
        }
        
        internal static string FW_Update_DownloadingBaseFW {
            get {
                return ResourceManager.GetString("FW_Update_DownloadingBaseFW", resourceCulture);
            }
        }
        
        internal static string FW_Update_DownloadingBaseMC1RAMLoader {
            get {
                return ResourceManager.GetString("FW_Update_DownloadingBaseMC1RAMLoader", resourceCulture);
            }
        }
        
        internal static string FW_Update_DownloadingBaseMC2RAMLoader {
            get {
                return ResourceManager.GetString("FW_Update_DownloadingBaseMC2RAMLoader", resourceCulture);
            }
        }
        
        internal static string FW_Update_DownloadingBaseRAMLoader {
            get {
                return ResourceManager.GetString("FW_Update_DownloadingBaseRAMLoader", resourceCulture);
            }
        }
        
        internal static string FW_Update_DownloadingRemoteFW {
            get {
                return ResourceManager.GetString("FW_Update_DownloadingRemoteFW", resourceCulture);
            }
        }
        
        internal static string FW_Update_DownloadingRemoteRAMLoader {
            get {
                return ResourceManager.GetString("FW_Update_DownloadingRemoteRAMLoader", resourceCulture);
            }
        }
        
        internal static string FW_Update_Error {
            get {
                return ResourceManager.GetString("FW_Update_Error", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorBaseCannotSwitchToFWUpdateMode {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorBaseCannotSwitchToFWUpdateMode", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorConsistencyOfTheFrameReceivedByTheBase {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorConsistencyOfTheFrameReceivedByTheBase", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorDataLengthIsNotInAccordanceWithTheTarget {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorDataLengthIsNotInAccordanceWithTheTarget", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorEraseFlashError {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorEraseFlashError", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorFrameCRCError {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorFrameCRCError", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorFrameLengthIsNotCorrect {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorFrameLengthIsNotCorrect", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorHexLineChecksumError {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorHexLineChecksumError", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorHexLineLengthError {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorHexLineLengthError", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorIncorrect {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorIncorrect", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorIncorrectFileCRC {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorIncorrectFileCRC", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorIncorrectFileSize {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorIncorrectFileSize", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorIncorrectSequenceNumber {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorIncorrectSequenceNumber", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorRemoteBaseCommunicationLinkFailure {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorRemoteBaseCommunicationLinkFailure", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorUC2NotResponding {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorUC2NotResponding", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorUnableToWriteTheTargetMemory {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorUnableToWriteTheTargetMemory", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BaseUpdateErrorUnknownFrame {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BaseUpdateErrorUnknownFrame", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_BatteryLow {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_BatteryLow", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_EraseError {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_EraseError", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_ErrorFlashMemory {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_ErrorFlashMemory", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_InconsistentData {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_InconsistentData", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_IncorrectFWCRC {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_IncorrectFWCRC", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_IncorrectRAMLoaderCRC {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_IncorrectRAMLoaderCRC", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_IncorrectSequenceNumber {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_IncorrectSequenceNumber", resourceCulture);
            }
        }
        
        internal static string FW_Update_FailureReason_UnableToSwitchFWUpdateMode {
            get {
                return ResourceManager.GetString("FW_Update_FailureReason_UnableToSwitchFWUpdateMode", resourceCulture);
            }
        }
        
        internal static string FW_Update_GetSystemID_Information {
            get {
                return ResourceManager.GetString("FW_Update_GetSystemID_Information", resourceCulture);
            }
        }
        
        internal static string FW_Update_GetSystemInfo {
            get {
                return ResourceManager.GetString("FW_Update_GetSystemInfo", resourceCulture);
            }
        }
        
        internal static string FW_Update_IncorrectBaseRespondent {
            get {
                return ResourceManager.GetString("FW_Update_IncorrectBaseRespondent", resourceCulture);
            }
        }
        
        internal static string FW_Update_IncorrectFWPackage {
            get {
                return ResourceManager.GetString("FW_Update_IncorrectFWPackage", resourceCulture);
            }
        }
        
        internal static string FW_Update_IncorrectVersionResponseFromDevice {
            get {
                return ResourceManager.GetString("FW_Update_IncorrectVersionResponseFromDevice", resourceCulture);
            }
        }
        
        internal static string FW_Update_Interrupted {
            get {
                return ResourceManager.GetString("FW_Update_Interrupted", resourceCulture);
            }
        }
        
        internal static string FW_Update_ManifestFileCorrupted {
            get {
                return ResourceManager.GetString("FW_Update_ManifestFileCorrupted", resourceCulture);
            }
        }
        
        internal static string FW_Update_ManifestFileIncorrect {
            get {
                return ResourceManager.GetString("FW_Update_ManifestFileIncorrect", resourceCulture);
            }
        }
        
        internal static string FW_Update_Msg_Failure {
            get {
                return ResourceManager.GetString("FW_Update_Msg_Failure", resourceCulture);
            }
        }
        
        internal static string FW_Update_NotCompatible {
            get {
                return ResourceManager.GetString("FW_Update_NotCompatible", resourceCulture);
            }
        }
        
        internal static string FW_Update_PackageVerified {
            get {
                return ResourceManager.GetString("FW_Update_PackageVerified", resourceCulture);
            }
        }
        
        internal static string FW_Update_Reason_CannotConnectToDevice {
            get {
                return ResourceManager.GetString("FW_Update_Reason_CannotConnectToDevice", resourceCulture);
            }
        }
        
        internal static string FW_Update_Remote {
            get {
                return ResourceManager.GetString("FW_Update_Remote", resourceCulture);
            }
        }
        
        internal static string FW_Update_RemoteBLEStackNotCompatible {
            get {
                return ResourceManager.GetString("FW_Update_RemoteBLEStackNotCompatible", resourceCulture);
            }
        }
        
        internal static string FW_Update_RemoteFirmwareFileCorrupted {
            get {
                return ResourceManager.GetString("FW_Update_RemoteFirmwareFileCorrupted", resourceCulture);
            }
        }
        
        internal static string FW_Update_RemoteFWDownloaded {
            get {
                return ResourceManager.GetString("FW_Update_RemoteFWDownloaded", resourceCulture);
            }
        }
        
        internal static string FW_Update_RemoteFWSame {
            get {
                return ResourceManager.GetString("FW_Update_RemoteFWSame", resourceCulture);
            }
        }
        
        internal static string FW_Update_RemoteHWNotCompatible {
            get {
                return ResourceManager.GetString("FW_Update_RemoteHWNotCompatible", resourceCulture);
            }
        }
        
        internal static string FW_Update_RemoteKcfNotCompatible {
            get {
                return ResourceManager.GetString("FW_Update_RemoteKcfNotCompatible", resourceCulture);
            }
        }
        
        internal static string FW_Update_RemoteNotCompatible {
            get {
                return ResourceManager.GetString("FW_Update_RemoteNotCompatible", resourceCulture);
            }
        }
        
        internal static string FW_Update_RemoteRAMLoaderDownloaded {
            get {
                return ResourceManager.GetString("FW_Update_RemoteRAMLoaderDownloaded", resourceCulture);
            }
        }
        
        internal static string FW_Update_RemoteRAMLoaderFileCorrupted {
            get {
                return ResourceManager.GetString("FW_Update_RemoteRAMLoaderFileCorrupted", resourceCulture);
            }
        }
        
        internal static string FW_Update_Successful_Msg {
            get {
                return ResourceManager.GetString("FW_Update_Successful_Msg", resourceCulture);
            }
        }
        
        internal static string FW_Update_Unsuccessful {
            get {
                return ResourceManager.GetString("FW_Update_Unsuccessful", resourceCulture);
            }
        }
        
        internal static string FW_Update_Unsuccessful_1 {
            get {
                return ResourceManager.GetString("FW_Update_Unsuccessful_1", resourceCulture);
            }
        }
        
        internal static string FW_Update_ValidatingFile {
            get {
                return ResourceManager.GetString("FW_Update_ValidatingFile", resourceCulture);
            }
        }
        
        internal static string FW_Update_VerifyingZipPackage {
            get {
                return ResourceManager.GetString("FW_Update_VerifyingZipPackage", resourceCulture);
            }
        }
        
        internal static string FW_Update_ZipFileDirectoryNotAvailable {
            get {
                return ResourceManager.GetString("FW_Update_ZipFileDirectoryNotAvailable", resourceCulture);
            }
        }
        
        internal static string GUI_Changed {
            get {
                return ResourceManager.GetString("GUI_Changed", resourceCulture);
            }
        }
        
        internal static string HEX_EMPTY {
            get {
                return ResourceManager.GetString("HEX_EMPTY", resourceCulture);
            }
        }
        
        internal static string HEX_PREFIX {
            get {
                return ResourceManager.GetString("HEX_PREFIX", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap IconEmpty {
            get {
                object obj = ResourceManager.GetObject("IconEmpty", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconError {
            get {
                object obj = ResourceManager.GetObject("IconError", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconPencil {
            get {
                object obj = ResourceManager.GetObject("IconPencil", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string IMAGEKEY_ALARM {
            get {
                return ResourceManager.GetString("IMAGEKEY_ALARM", resourceCulture);
            }
        }
        
        internal static string IMAGEKEY_IDENTITY {
            get {
                return ResourceManager.GetString("IMAGEKEY_IDENTITY", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap InterLock {
            get {
                object obj = ResourceManager.GetObject("InterLock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Interlock_ButtonName {
            get {
                return ResourceManager.GetString("Interlock_ButtonName", resourceCulture);
            }
        }
        
        internal static string Interlock_Cell_Tooltip {
            get {
                return ResourceManager.GetString("Interlock_Cell_Tooltip", resourceCulture);
            }
        }
        
        internal static string INterlocking_Remote_Button {
            get {
                return ResourceManager.GetString("INterlocking_Remote_Button", resourceCulture);
            }
        }
        
        internal static string InterlockingXml {
            get {
                return ResourceManager.GetString("InterlockingXml", resourceCulture);
            }
        }
        
        internal static string Invalid_AccessSequence {
            get {
                return ResourceManager.GetString("Invalid_AccessSequence", resourceCulture);
            }
        }
        
        internal static string Invalid_Base1_BLEAddress {
            get {
                return ResourceManager.GetString("Invalid_Base1_BLEAddress", resourceCulture);
            }
        }
        
        internal static string Invalid_Base2_BLEAddress {
            get {
                return ResourceManager.GetString("Invalid_Base2_BLEAddress", resourceCulture);
            }
        }
        
        internal static string Invalid_BaseStation_Mesage {
            get {
                return ResourceManager.GetString("Invalid_BaseStation_Mesage", resourceCulture);
            }
        }
        
        internal static string Invalid_BLE_Address {
            get {
                return ResourceManager.GetString("Invalid_BLE_Address", resourceCulture);
            }
        }
        
        internal static string Invalid_BLEBase_2_Id {
            get {
                return ResourceManager.GetString("Invalid_BLEBase_2_Id", resourceCulture);
            }
        }
        
        internal static string InvalidValue {
            get {
                return ResourceManager.GetString("InvalidValue", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap LimitSwicthSelection {
            get {
                object obj = ResourceManager.GetObject("LimitSwicthSelection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string LimitSwitch_Active_State {
            get {
                return ResourceManager.GetString("LimitSwitch_Active_State", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Axis {
            get {
                return ResourceManager.GetString("LimitSwitch_Axis", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Enable {
            get {
                return ResourceManager.GetString("LimitSwitch_Enable", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input_Already_Assigned_In_AlarmAssignment {
            get {
                return ResourceManager.GetString("LimitSwitch_Input_Already_Assigned_In_AlarmAssignment", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input_N {
            get {
                return ResourceManager.GetString("LimitSwitch_Input_N", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input10 {
            get {
                return ResourceManager.GetString("LimitSwitch_Input10", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input11 {
            get {
                return ResourceManager.GetString("LimitSwitch_Input11", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input12 {
            get {
                return ResourceManager.GetString("LimitSwitch_Input12", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input13 {
            get {
                return ResourceManager.GetString("LimitSwitch_Input13", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input14 {
            get {
                return ResourceManager.GetString("LimitSwitch_Input14", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input15 {
            get {
                return ResourceManager.GetString("LimitSwitch_Input15", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input16 {
            get {
                return ResourceManager.GetString("LimitSwitch_Input16", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input17 {
            get {
                return ResourceManager.GetString("LimitSwitch_Input17", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input18 {
            get {
                return ResourceManager.GetString("LimitSwitch_Input18", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input7 {
            get {
                return ResourceManager.GetString("LimitSwitch_Input7", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input8 {
            get {
                return ResourceManager.GetString("LimitSwitch_Input8", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Input9 {
            get {
                return ResourceManager.GetString("LimitSwitch_Input9", resourceCulture);
            }
        }
        
        internal static string LimitSwitch_Movement {
            get {
                return ResourceManager.GetString("LimitSwitch_Movement", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ManufacturerLogo {
            get {
                object obj = ResourceManager.GetObject("ManufacturerLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Message_FirmwareUpdateNotSupportedOnOlderRemote {
            get {
                return ResourceManager.GetString("Message_FirmwareUpdateNotSupportedOnOlderRemote", resourceCulture);
            }
        }
        
        internal static string Message_FirmwareUpdateWarning {
            get {
                return ResourceManager.GetString("Message_FirmwareUpdateWarning", resourceCulture);
            }
        }
        
        internal static string Message_FW_Update_DeviceSelectionUnchecked {
            get {
                return ResourceManager.GetString("Message_FW_Update_DeviceSelectionUnchecked", resourceCulture);
            }
        }
        
        internal static string Message_FWUpdateButtonCancelClick {
            get {
                return ResourceManager.GetString("Message_FWUpdateButtonCancelClick", resourceCulture);
            }
        }
        
        internal static string Message_FWUpdateButtonCancelClick_WarningWindow {
            get {
                return ResourceManager.GetString("Message_FWUpdateButtonCancelClick_WarningWindow", resourceCulture);
            }
        }
        
        internal static string Message_FWUpdateButtonCancelClickThreadBusy {
            get {
                return ResourceManager.GetString("Message_FWUpdateButtonCancelClickThreadBusy", resourceCulture);
            }
        }
        
        internal static string Message_Incorrect_password {
            get {
                return ResourceManager.GetString("Message_Incorrect_password", resourceCulture);
            }
        }
        
        internal static string Message_Invalid_Password_Validation {
            get {
                return ResourceManager.GetString("Message_Invalid_Password_Validation", resourceCulture);
            }
        }
        
        internal static string Message_Passowrd_Do_Not_Match {
            get {
                return ResourceManager.GetString("Message_Passowrd_Do_Not_Match", resourceCulture);
            }
        }
        
        internal static string Message_Please_select_another_file {
            get {
                return ResourceManager.GetString("Message_Please_select_another_file", resourceCulture);
            }
        }
        
        internal static string Message_Title_FirmwareUpdate {
            get {
                return ResourceManager.GetString("Message_Title_FirmwareUpdate", resourceCulture);
            }
        }
        
        internal static string Message_Title_SelectFirmwarePackage {
            get {
                return ResourceManager.GetString("Message_Title_SelectFirmwarePackage", resourceCulture);
            }
        }
        
        internal static string Message_Title_Wiring_Diagram {
            get {
                return ResourceManager.GetString("Message_Title_Wiring_Diagram", resourceCulture);
            }
        }
        
        internal static string Message_Unable_To_Read_Password {
            get {
                return ResourceManager.GetString("Message_Unable_To_Read_Password", resourceCulture);
            }
        }
        
        internal static string Message_Wiring_Diagram_Open_File {
            get {
                return ResourceManager.GetString("Message_Wiring_Diagram_Open_File", resourceCulture);
            }
        }
        
        internal static string Modified {
            get {
                return ResourceManager.GetString("Modified", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Overload {
            get {
                object obj = ResourceManager.GetObject("Overload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Overspeed {
            get {
                object obj = ResourceManager.GetObject("Overspeed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Overwind {
            get {
                object obj = ResourceManager.GetObject("Overwind", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ProjectLocked {
            get {
                return ResourceManager.GetString("ProjectLocked", resourceCulture);
            }
        }
        
        internal static string Relay_AuxilaryButtons {
            get {
                return ResourceManager.GetString("Relay_AuxilaryButtons", resourceCulture);
            }
        }
        
        internal static string Relay_BaseRelays {
            get {
                return ResourceManager.GetString("Relay_BaseRelays", resourceCulture);
            }
        }
        
        internal static string Relay_Buttons {
            get {
                return ResourceManager.GetString("Relay_Buttons", resourceCulture);
            }
        }
        
        internal static string Relay_Enable {
            get {
                return ResourceManager.GetString("Relay_Enable", resourceCulture);
            }
        }
        
        internal static string Relay_Inupt {
            get {
                return ResourceManager.GetString("Relay_Inupt", resourceCulture);
            }
        }
        
        internal static string Relay_LimitSwitch {
            get {
                return ResourceManager.GetString("Relay_LimitSwitch", resourceCulture);
            }
        }
        
        internal static string Relay_N {
            get {
                return ResourceManager.GetString("Relay_N", resourceCulture);
            }
        }
        
        internal static string Relay_Name {
            get {
                return ResourceManager.GetString("Relay_Name", resourceCulture);
            }
        }
        
        internal static string Relay_No {
            get {
                return ResourceManager.GetString("Relay_No", resourceCulture);
            }
        }
        
        internal static string Relay_NoNc {
            get {
                return ResourceManager.GetString("Relay_NoNc", resourceCulture);
            }
        }
        
        internal static string Relay_SpecialFunctions {
            get {
                return ResourceManager.GetString("Relay_SpecialFunctions", resourceCulture);
            }
        }
        
        internal static string RelayAssignement_Button_n {
            get {
                return ResourceManager.GetString("RelayAssignement_Button_n", resourceCulture);
            }
        }
        
        internal static string RelayAssignemnt_Axe1_Validation1 {
            get {
                return ResourceManager.GetString("RelayAssignemnt_Axe1_Validation1", resourceCulture);
            }
        }
        
        internal static string RelayAssignemnt_Axe1_Validation2 {
            get {
                return ResourceManager.GetString("RelayAssignemnt_Axe1_Validation2", resourceCulture);
            }
        }
        
        internal static string RelayAssignemnt_Axe2_Validation1 {
            get {
                return ResourceManager.GetString("RelayAssignemnt_Axe2_Validation1", resourceCulture);
            }
        }
        
        internal static string RelayAssignemnt_Axe2_Validation2 {
            get {
                return ResourceManager.GetString("RelayAssignemnt_Axe2_Validation2", resourceCulture);
            }
        }
        
        internal static string RelayAssignemnt_Axe3_Validation1 {
            get {
                return ResourceManager.GetString("RelayAssignemnt_Axe3_Validation1", resourceCulture);
            }
        }
        
        internal static string RelayAssignemnt_Axe3_Validation2 {
            get {
                return ResourceManager.GetString("RelayAssignemnt_Axe3_Validation2", resourceCulture);
            }
        }
        
        internal static string RelayAssignment {
            get {
                return ResourceManager.GetString("RelayAssignment", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button_Name {
            get {
                return ResourceManager.GetString("RelayAssignment_Button_Name", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button1 {
            get {
                return ResourceManager.GetString("RelayAssignment_Button1", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button1H {
            get {
                return ResourceManager.GetString("RelayAssignment_Button1H", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button2 {
            get {
                return ResourceManager.GetString("RelayAssignment_Button2", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button2H {
            get {
                return ResourceManager.GetString("RelayAssignment_Button2H", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button3 {
            get {
                return ResourceManager.GetString("RelayAssignment_Button3", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button3H {
            get {
                return ResourceManager.GetString("RelayAssignment_Button3H", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button4 {
            get {
                return ResourceManager.GetString("RelayAssignment_Button4", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button4H {
            get {
                return ResourceManager.GetString("RelayAssignment_Button4H", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button5 {
            get {
                return ResourceManager.GetString("RelayAssignment_Button5", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button5Plus7 {
            get {
                return ResourceManager.GetString("RelayAssignment_Button5Plus7", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button6 {
            get {
                return ResourceManager.GetString("RelayAssignment_Button6", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Button6Plus7 {
            get {
                return ResourceManager.GetString("RelayAssignment_Button6Plus7", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Message_Four_Relay_For_Button {
            get {
                return ResourceManager.GetString("RelayAssignment_Message_Four_Relay_For_Button", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Message_Max_Two_Button_For_Relay {
            get {
                return ResourceManager.GetString("RelayAssignment_Message_Max_Two_Button_For_Relay", resourceCulture);
            }
        }
        
        internal static string RelayAssignment_Relay_Used_Limit_Switches {
            get {
                return ResourceManager.GetString("RelayAssignment_Relay_Used_Limit_Switches", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap RelayOn {
            get {
                object obj = ResourceManager.GetObject("RelayOn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ZallanexLogo {
            get {
                object obj = ResourceManager.GetObject("ZallanexLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Selected {
            get {
                return ResourceManager.GetString("Selected", resourceCulture);
            }
        }
        
        internal static string Selector_Position {
            get {
                return ResourceManager.GetString("Selector_Position", resourceCulture);
            }
        }
        
        internal static string SINGLE {
            get {
                return ResourceManager.GetString("SINGLE", resourceCulture);
            }
        }
        
        internal static string StandardGUI_Load_Device_Failed {
            get {
                return ResourceManager.GetString("StandardGUI_Load_Device_Failed", resourceCulture);
            }
        }
        
        internal static string StandardGUI_No_valid_DDXML {
            get {
                return ResourceManager.GetString("StandardGUI_No_valid_DDXML", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap StandStill {
            get {
                object obj = ResourceManager.GetObject("StandStill", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Standstill_Message_Timer_Delay_Range {
            get {
                return ResourceManager.GetString("Standstill_Message_Timer_Delay_Range", resourceCulture);
            }
        }
        
        internal static string StandStill_None {
            get {
                return ResourceManager.GetString("StandStill_None", resourceCulture);
            }
        }
        
        internal static string StandStill_Relay1 {
            get {
                return ResourceManager.GetString("StandStill_Relay1", resourceCulture);
            }
        }
        
        internal static string StandStill_Relay2 {
            get {
                return ResourceManager.GetString("StandStill_Relay2", resourceCulture);
            }
        }
        
        internal static string StandStill_Relay3 {
            get {
                return ResourceManager.GetString("StandStill_Relay3", resourceCulture);
            }
        }
        
        internal static string Standstill_RelayNumberToDrive {
            get {
                return ResourceManager.GetString("Standstill_RelayNumberToDrive", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap StandStill_Sample {
            get {
                object obj = ResourceManager.GetObject("StandStill_Sample", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StandStill_Timer_Delay_Invalid_Value {
            get {
                return ResourceManager.GetString("StandStill_Timer_Delay_Invalid_Value", resourceCulture);
            }
        }
        
        internal static string StandStill_Timer_Delay_Range_Validate {
            get {
                return ResourceManager.GetString("StandStill_Timer_Delay_Range_Validate", resourceCulture);
            }
        }
        
        internal static string Standstill_TimerDelaySec {
            get {
                return ResourceManager.GetString("Standstill_TimerDelaySec", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Status {
            get {
                object obj = ResourceManager.GetObject("Status", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string STRING_FALSE {
            get {
                return ResourceManager.GetString("STRING_FALSE", resourceCulture);
            }
        }
        
        internal static string STRING_TRUE {
            get {
                return ResourceManager.GetString("STRING_TRUE", resourceCulture);
            }
        }
        
        internal static string TANDEM {
            get {
                return ResourceManager.GetString("TANDEM", resourceCulture);
            }
        }
        
        internal static string Title_Dialog_Device_Password {
            get {
                return ResourceManager.GetString("Title_Dialog_Device_Password", resourceCulture);
            }
        }
        
        internal static string Title_Dialog_Disable_download_option {
            get {
                return ResourceManager.GetString("Title_Dialog_Disable_download_option", resourceCulture);
            }
        }
        
        internal static string uniqueIDRef {
            get {
                return ResourceManager.GetString("uniqueIDRef", resourceCulture);
            }
        }
        
        internal static string UnlockPath {
            get {
                return ResourceManager.GetString("UnlockPath", resourceCulture);
            }
        }
        
        internal static string UnSelected {
            get {
                return ResourceManager.GetString("UnSelected", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap UOCF {
            get {
                object obj = ResourceManager.GetObject("UOCF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string VALUE_FALSE {
            get {
                return ResourceManager.GetString("VALUE_FALSE", resourceCulture);
            }
        }
        
        internal static string VALUE_TRUE {
            get {
                return ResourceManager.GetString("VALUE_TRUE", resourceCulture);
            }
        }
        
        internal static string WiringDiagram_Open_File_Error {
            get {
                return ResourceManager.GetString("WiringDiagram_Open_File_Error", resourceCulture);
            }
        }
        
        internal static string WiringDiagram_SaveFilePath_Please_select_a_file {
            get {
                return ResourceManager.GetString("WiringDiagram_SaveFilePath_Please_select_a_file", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap XART10 {
            get {
                object obj = ResourceManager.GetObject("XART10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap XART12 {
            get {
                object obj = ResourceManager.GetObject("XART12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap XART12D_Button_Label {
            get {
                object obj = ResourceManager.GetObject("XART12D_Button_Label", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap XART6 {
            get {
                object obj = ResourceManager.GetObject("XART6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap XART8 {
            get {
                object obj = ResourceManager.GetObject("XART8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap XART8D_Button_Label {
            get {
                object obj = ResourceManager.GetObject("XART8D_Button_Label", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap XART8L_Button_Label {
            get {
                object obj = ResourceManager.GetObject("XART8L_Button_Label", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string XmlattrIndex {
            get {
                return ResourceManager.GetString("XmlattrIndex", resourceCulture);
            }
        }
        
        internal static string XpathInterlockingXAT12 {
            get {
                return ResourceManager.GetString("XpathInterlockingXAT12", resourceCulture);
            }
        }
        
        internal static string XpathInterlockingXAT8 {
            get {
                return ResourceManager.GetString("XpathInterlockingXAT8", resourceCulture);
            }
        }
    }
}
