namespace ModbusCommDTM {
    
    
    /// <summary>
    ///   A strongly-typed resource class for looking up the localized strings of LocalizedLiterals.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizedLiterals {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedLiterals() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModbusCommDTM.LocalizedLiterals", typeof(LocalizedLiterals).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Advanced logging has been activated..
        /// </summary>
        internal static string Advanced_logging_has_been_activated {
            get {
                return ResourceManager.GetString("Advanced_logging_has_been_activated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Advanced logging has been deactivated..
        /// </summary>
        internal static string Advanced_logging_has_been_deactivated {
            get {
                return ResourceManager.GetString("Advanced_logging_has_been_deactivated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to create this path?.
        /// </summary>
        internal static string Do_you_want_to_create_this_path {
            get {
                return ResourceManager.GetString("Do_you_want_to_create_this_path", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The log file already exists. Do you want to overwrite it?.
        /// </summary>
        internal static string File_already_exist_override {
            get {
                return ResourceManager.GetString("File_already_exist_override", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ModbusTCPDTM.chm.
        /// </summary>
        internal static string HelpFile {
            get {
                return ResourceManager.GetString("HelpFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Path and name of the log file.
        /// </summary>
        internal static string Log_file_path {
            get {
                return ResourceManager.GetString("Log_file_path", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The log file could not be opened..
        /// </summary>
        internal static string Logfile_could_not_be_opened {
            get {
                return ResourceManager.GetString("Logfile_could_not_be_opened", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log files (*.log)|*.log|All files (*.*)|*.*.
        /// </summary>
        internal static string Logfiles_All_files {
            get {
                return ResourceManager.GetString("Logfiles_All_files", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modbus TCP Communication DTM.
        /// </summary>
        internal static string Modbus_TCP_CommunicationDTM {
            get {
                return ResourceManager.GetString("Modbus_TCP_CommunicationDTM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number of connections established.
        /// </summary>
        internal static string Number_of_connections_established {
            get {
                return ResourceManager.GetString("Number_of_connections_established", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number of timeout errors that occurred.
        /// </summary>
        internal static string Number_of_occured_timeout_errors {
            get {
                return ResourceManager.GetString("Number_of_occured_timeout_errors", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number of Modbus exception responses received.
        /// </summary>
        internal static string Number_of_recieved_Modbus_exceptions {
            get {
                return ResourceManager.GetString("Number_of_recieved_Modbus_exceptions", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number of messages received.
        /// </summary>
        internal static string Number_of_recieved_messages {
            get {
                return ResourceManager.GetString("Number_of_recieved_messages", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number of messages sent.
        /// </summary>
        internal static string Number_of_sent_messages {
            get {
                return ResourceManager.GetString("Number_of_sent_messages", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opens a file browser to choose the log file.
        /// </summary>
        internal static string Opens_the_file_browser {
            get {
                return ResourceManager.GetString("Opens_the_file_browser", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter a file name..
        /// </summary>
        internal static string Please_enter_a_filename {
            get {
                return ResourceManager.GetString("Please_enter_a_filename", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter an absolute file name, including the drive and folder..
        /// </summary>
        internal static string Please_enter_an_absolute_filename {
            get {
                return ResourceManager.GetString("Please_enter_an_absolute_filename", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Resets all counters to zero.
        /// </summary>
        internal static string Resets_all_counters_to_zero {
            get {
                return ResourceManager.GetString("Resets_all_counters_to_zero", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Specifies the logging mode.
        /// </summary>
        internal static string Specifies_logging_mode {
            get {
                return ResourceManager.GetString("Specifies_logging_mode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Specifies how many times a request is repeated after a timeout.
        /// </summary>
        internal static string Specifies_number_of_times {
            get {
                return ResourceManager.GetString("Specifies_number_of_times", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Specifies the range of Modbus addresses to scan.
        /// </summary>
        internal static string Specifies_the_scan_range {
            get {
                return ResourceManager.GetString("Specifies_the_scan_range", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Specifies the time until a timeout error is detected.
        /// </summary>
        internal static string Specifies_the_time_until_a_timeout_error_is_detected {
            get {
                return ResourceManager.GetString("Specifies_the_time_until_a_timeout_error_is_detected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Specify the log file.
        /// </summary>
        internal static string Specify_Logfile {
            get {
                return ResourceManager.GetString("Specify_Logfile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The drive X1 does not exist..
        /// </summary>
        internal static string The_drive_X1_does_not_exist {
            get {
                return ResourceManager.GetString("The_drive_X1_does_not_exist", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The path X1 could not be created..
        /// </summary>
        internal static string The_path_X1_could_not_be_created {
            get {
                return ResourceManager.GetString("The_path_X1_could_not_be_created", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The path X1 does not exist..
        /// </summary>
        internal static string The_path_X1_does_not_exist {
            get {
                return ResourceManager.GetString("The_path_X1_does_not_exist", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The value is out of range..
        /// </summary>
        internal static string Value_out_of_Range {
            get {
                return ResourceManager.GetString("Value_out_of_Range", resourceCulture);
            }
        }
    }
}
