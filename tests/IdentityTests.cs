/*
 * Checks the Kinos GUI's Device identity tab. Each test builds a shown Kinos window through
 * BuildIdentity, which reuses BuildKinos and the lookup helpers imported from KinosTests and
 * ModbusTCPTests. A delegate seeds core parameters before the screens are built, and the test then
 * reads the tab's boxes by control name. The card tests pair the core's ExtId values with a CRC
 * from ExtendedIDCardCRC, so a card's fields appear only when the stored CRC equals the one
 * computed over the card bytes. The Modify and link tests drive controls directly or through
 * reflection, and check dialogs captured by Dialogs, core values and the frame's message list.
 */
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FdtFrame;
using ISFDTTEMPLATE4Lib;
using JaldeMex.DtmGuiLibrary;
using KinosGUI.Helpers;
using Xunit;
using static Tests.KinosTests;
using static Tests.ModbusTCPTests;
using Resources = KinosGUI.Properties.Resources;

namespace Tests
{
    /// <summary>
    /// The Device identity tab of the Kinos GUI (Identification and its BaseIdentity cards) as
    /// FdtFrame builds it, and the card CRC it rests on.
    /// </summary>
    public class IdentityTests
    {
        #region Helpers

        /// <summary>
        /// Placeholder text the tab shows in a value box that has not been filled. The tests below
        /// use it to recognise a card that was rejected or left empty.
        /// </summary>
        private const string NoValue = "- - - -";

        /// <summary>The value boxes of a BaseIdentity card.</summary>
        private static readonly string[] BaseFields =
        {
            "txtBaseStationType", "txtBaseFirmwareVersion", "txtBaseRadioId", "txtBaseFWCRC", "txtBaseLoaderVersion", "txtBaseMainLoaderCRC",
            "txtBaseRadioStackVersion", "txtBaseBrandLabel", "txtBaseDataSignature", "txtHeaderSignature", "txtProjectSignature"
        };

        /// <summary>The Kinos window with the Device identity tab selected.</summary>
        private static FrameWindow BuildIdentity(System.Action<KinosCore> prepare = null)
        {
            // No model is given, so the window uses BuildKinos's default model XART12D. The
            // prepare delegate runs on the Kinos core, and the values it sets are what the tab
            // then shows.
            FrameWindow window = BuildKinos(prepare: prepare);
            // SelectKinosTab also pumps pending messages, so the tab's selection handlers have run
            // before the caller reads its boxes.
            SelectKinosTab(window, "tpDeviceIdentity");
            return window;
        }

        #endregion

        /// <summary>
        /// Seeds every identification parameter and checks each box. A second window adds
        /// P_KCFVersion_ID = V1 on top of the same values, to show how the KCF version changes the
        /// firmware version's formatting and which groups stay visible.
        /// </summary>
        [Fact]
        public void TabShowsTheIdentificationParameters()
        {
            // Kept as a delegate so the second window can chain one more setter onto it with +.
            System.Action<KinosCore> identity = core =>
            {
                SetKinosValue(core, "P_ApplicationName_ID", "Crane 7");
                SetKinosValue(core, "P_Creation_Version_Soft_PC_ID", "3.1.0");
                SetKinosValue(core, "P_Last_Generation_Version_Soft_PC_ID", "3.2.1");
                SetKinosValue(core, "P_Gen_Date_Time", "2024-05-06 07:08");
                SetKinosValue(core, "P_Manufacturer", "Hoist maker");
                SetKinosValue(core, "P_Reference", "XART12D-R1");
                SetKinosValue(core, "P_CodeEAN13", "4012345678901");
                SetKinosValue(core, "P_Device_Firmware_version_ID", "33620995");
                SetKinosValue(core, "P_Device_Firmware_version2_ID", "1286");
                SetKinosValue(core, "P_BLEID", "A1B2C3D4E5F6");
            };
            using (FrameWindow window = BuildIdentity(identity))
            {
                Control tab = window.Gui;
                Assert.Equal("Crane 7", Text(tab, "txtAppName"));
                Assert.Equal("3.1.0", Text(tab, "txtCreationSoftPCVersion"));
                Assert.Equal("3.2.1", Text(tab, "txtLastGenSoftPCVersion"));
                Assert.Equal("2024-05-06 07:08", Text(tab, "txtLastGenDate"));
                Assert.Equal("Hoist maker", Text(tab, "lblLinkManufacturer"));
                Assert.Equal("XART12D-R1", Text(tab, "txtRemoteReference"));
                Assert.Equal("4012345678901", Text(tab, "txtCode"));
                // The family box is expected to hold the leading "XART" of the reference set
                // above; no separate parameter is seeded for it.
                Assert.Equal("XART", Text(tab, "txtFamily"));
                Assert.Equal("A1B2C3D4E5F6", Text(tab, "txtBLEID"));
                // The firmware parameters are the same as in the second window below, and only the
                // KCF version differs. With the default version, shown as 002.000, they render as
                // 2.1.43.56.
                Assert.Equal("2.1.43.56", Text(tab, "txtFWVersion"));
                Assert.Equal("002.000", Text(tab, "txtKCFVersion"));
                // The DTM version box shows the file version of the assembly that holds
                // KinosGUI.Identification. The same string is expected in P_DTMVersion in the
                // core.
                string fileVersion = FileVersionInfo.GetVersionInfo(typeof(KinosGUI.Identification).Assembly.Location).FileVersion;
                Assert.Equal(fileVersion, Text(tab, "txtDTMVersion"));
                Assert.Equal(fileVersion, KinosValue(window, "P_DTMVersion"));
                Assert.True(Find<Control>(tab, "grpRemoteReserved").Visible);
            }
            // Combining delegates with + runs identity first and the extra setter after it, so
            // P_KCFVersion_ID becomes V1 on top of the same seeded values.
            using (FrameWindow window = BuildIdentity(identity + (core => SetKinosValue(core, "P_KCFVersion_ID", "V1"))))
            {
                // With V1 the identical firmware values render as 03.04.01.02. The reserved remote
                // group and the first base card are both hidden.
                Assert.Equal("03.04.01.02", Text(window.Gui, "txtFWVersion"));
                Assert.Equal("001.000", Text(window.Gui, "txtKCFVersion"));
                Assert.False(Find<Control>(window.Gui, "grpRemoteReserved").Visible);
                Assert.False(Find<Control>(window.Gui, "baseIdentity1").Visible);
            }
        }

        /// <summary>
        /// With P_Machine_system set to 1 the second base card is visible. Each FillIdentityCards
        /// call refills the remote card and both base cards; the card named in its argument is
        /// expected to stay at NoValue while the others show values.
        /// </summary>
        [Fact]
        public void CardsAreShownOnlyWhenTheirCrcMatches()
        {
            using (FrameWindow window = BuildIdentity(core => SetKinosValue(core, "P_Machine_system", "1")))
            {
                Control base1 = Find<Control>(window.Gui, "baseIdentity1");
                Control base2 = Find<Control>(window.Gui, "baseIdentity2");
                Assert.True(base2.Visible);

                // Naming Base2 leaves every box of base2 listed in BaseFields blank, while the
                // remote card and base1 carry values.
                window.FillIdentityCards("Base2");
                Assert.Equal("01.00.0000.0003", Text(window.Gui, "txtRemoteMainLoaderVersion"));
                Assert.Equal("0x8710D2B496E15A3C", Text(window.Gui, "txtRemoteFWCRC"));
                Assert.Equal("0x0001", Text(window.Gui, "txtRemoteBrandLabel"));
                Assert.Equal("0x0013", Text(base1, "txtBaseStationType"));
                Assert.Equal("02.02.0000.0013", Text(base1, "txtBaseFirmwareVersion"));
                Assert.Equal("5B : E4 : D2 : 7C : 11 : 2A", Text(base1, "txtBaseRadioId"));
                Assert.All(BaseFields, field => Assert.Equal(NoValue, Text(base2, field)));

                // With no name every card is filled, so base2 now shows its own station type and
                // firmware version.
                window.FillIdentityCards(null);
                Assert.Equal("0x0014", Text(base2, "txtBaseStationType"));
                Assert.Equal("02.03.0000.0014", Text(base2, "txtBaseFirmwareVersion"));

                // Naming Remote blanks the remote main loader version, while base1 still shows its
                // values.
                window.FillIdentityCards("Remote");
                Assert.Equal(NoValue, Text(window.Gui, "txtRemoteMainLoaderVersion"));
                Assert.Equal("0x0013", Text(base1, "txtBaseStationType"));
            }
        }

        /// <summary>
        /// Pins ExtendedIDCardCRC to the CRC-16/MODBUS check value. It then builds a base 1 card
        /// byte by byte and expects the card's fields to show only when the stored Card_CRC equals
        /// the computed one.
        /// </summary>
        [Fact]
        public void CardCrcIsCrc16ModbusOverTheFieldsInCardOrder()
        {
            ExtendedIDCardCRC crc = new ExtendedIDCardCRC();
            // 0x4B37 is the standard CRC-16/MODBUS check value for the ASCII digits 1 to 9. This
            // pins the algorithm before it is applied to a card.
            Assert.Equal(0x4B37, crc.ModRTU_CRC(Encoding.ASCII.GetBytes("123456789"), 9));

            // Base 1 card: Card_Size (16 bits), HW_Version (16), FW_Version (32), FW_Version_2 (16),
            // BLEID (32), BLEID_2 (16), FWCRC (64), the rest 0; each value as its 16-bit words from
            // the lowest, high byte first, then zeros up to 168 bytes.
            byte[] card = new byte[168];
            // Traced from the values set below: Card_Size 4660 = 0x1234 gives 12 34, HW_Version 18
            // gives 00 12, FW_Version 287454020 = 0x11223344 gives 33 44 11 22, and FW_Version_2
            // 1286 = 0x0506 gives 05 06. BLEID and BLEID_2 stay zero for six bytes, and FWCRC
            // 0x1122334455667788 gives 77 88 55 66 33 44 11 22.
            new byte[] { 0x12, 0x34, 0x00, 0x12, 0x33, 0x44, 0x11, 0x22, 0x05, 0x06, 0, 0, 0, 0, 0, 0, 0x77, 0x88, 0x55, 0x66, 0x33, 0x44, 0x11, 0x22 }.CopyTo(card, 0);
            // The CRC runs over all 168 bytes, trailing zeros included, so the card length matters
            // as much as its leading fields.
            ushort matching = crc.ModRTU_CRC(card, card.Length);
            // The second stored value differs from the computed CRC only in its lowest bit, and
            // that alone must get the card rejected.
            foreach (ushort stored in new[] { matching, (ushort)(matching ^ 1) })
            {
                using (FrameWindow window = BuildIdentity(core =>
                {
                    SetKinosValue(core, "P_ExtId_Base1_Card_Size_ID", "4660");
                    SetKinosValue(core, "P_ExtId_Base1_HW_Version_ID", "18");
                    SetKinosValue(core, "P_ExtId_Base1_FW_Version_ID", "287454020");
                    SetKinosValue(core, "P_ExtId_Base1_FW_Version_2_ID", "1286");
                    SetKinosValue(core, "P_ExtId_Base1_FWCRC_ID", "1234605616436508552");
                    SetKinosValue(core, "P_ExtId_Base1_Card_CRC_ID", stored.ToString());
                }))
                {
                    Control base1 = Find<Control>(window.Gui, "baseIdentity1");
                    // With a matching CRC the card shows the station type from HW_Version, the
                    // firmware version and the FW CRC. The FW CRC box reads 0x7788556633441122,
                    // the same eight bytes in the order they sit in the card. A mismatch leaves
                    // all three boxes at NoValue.
                    Assert.Equal(stored == matching ? "0x0012" : NoValue, Text(base1, "txtBaseStationType"));
                    Assert.Equal(stored == matching ? "51.68.1734.0506" : NoValue, Text(base1, "txtBaseFirmwareVersion"));
                    Assert.Equal(stored == matching ? "0x7788556633441122" : NoValue, Text(base1, "txtBaseFWCRC"));
                }
            }
        }

        /// <summary>
        /// Clicks Modify twice, with every dialog answered by picking version 1 and confirming. The
        /// first click is refused by the core; the second goes through, and the new version reaches
        /// the relay assignment control.
        /// </summary>
        [Fact]
        public void ModifyChangesTheKcfVersionThroughTheCore()
        {
            using (Dialogs dialogs = new Dialogs(form =>
            {
                // The callback sees every dialog, plain message boxes included, so the radio
                // button may be absent; it is set only when found, and OK is returned either way.
                RadioButton v1 = form.Controls.Find("rbVersion1", true).FirstOrDefault() as RadioButton;
                if (v1 != null)
                    v1.Checked = true;
                return DialogResult.OK;
            }))
            using (FrameWindow window = BuildIdentity(core => core.KcfVersionChangeRefusal = "Device busy"))
            {
                Button modify = Find<Button>(window.Gui, "btnModify");
                modify.PerformClick();
                // The refusal text set on the core reaches the user in a dialog, and both the
                // parameter and the box keep their V2 values.
                Assert.Contains("Device busy", dialogs.Texts);
                Assert.Equal("V2", KinosValue(window, "P_KCFVersion_ID"));
                Assert.Equal("002.000", Text(window.Gui, "txtKCFVersion"));

                // Clearing the refusal lets the same click change the version.
                window.KinosCore.KcfVersionChangeRefusal = null;
                modify.PerformClick();
                Assert.Equal("V1", KinosValue(window, "P_KCFVersion_ID"));
                Assert.Equal("001.000", Text(window.Gui, "txtKCFVersion"));
                // After the change the reserved remote group is hidden, as in a V1 start. The
                // relay assignment control's private shownKcfVersion field also reports V1.
                Assert.False(Find<Control>(window.Gui, "grpRemoteReserved").Visible);
                Assert.Equal("V1", Field(Field(window.Gui, "ctrlRelayAssignment"), "shownKcfVersion"));
            }
        }

        /// <summary>
        /// The order of messages matters here. Closing the offline communication dialog must not
        /// re-enable Modify while the GUI is disabled.
        /// </summary>
        [Fact]
        public void ModifyStaysDisabledWhileTheGuiIsDisabledOrOnline()
        {
            using (FrameWindow window = BuildIdentity())
            {
                Button modify = Find<Button>(window.Gui, "btnModify");
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIdisabled);
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceOfflineCommunicationDialogClosed);
                Assert.False(modify.Enabled);
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIenabled);
                Assert.True(modify.Enabled);

                // Going online and then closing the offline dialog still leaves Modify disabled;
                // going offline re-enables it.
                window.SetOnline(true);
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceOfflineCommunicationDialogClosed);
                Assert.False(modify.Enabled);
                window.SetOnline(false);
                Assert.True(modify.Enabled);
            }
        }

        /// <summary>
        /// The manufacturer link opens P_VendorURL. For an address without a scheme, and for an ftp
        /// address, the test expects a warning in the frame's messages, prefixed with the window
        /// name Kinos_1 and the warning title.
        /// </summary>
        [Fact]
        public void ManufacturerLinkReportsAnAddressItCannotOpen()
        {
            using (FrameWindow window = BuildIdentity(core => SetKinosValue(core, "P_VendorURL", "www.example.com")))
            {
                LinkLabel link = Find<LinkLabel>(window.Gui, "lblLinkManufacturer");
                // OnLinkClicked is protected, so it is invoked through Call, with event arguments
                // that carry a null link.
                Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                Assert.Equal("Kinos_1: " + Resources.Dialog_Title_Warning + ": Not able to Launch URL - www.example.com", window.Frame.Messages.Last());

                // After the core value changes, its ParameterData in the GUI is refreshed with
                // UpdateValueImage before the second click. The lock test in KinosTests uses the
                // same step.
                SetKinosValue(window.KinosCore, "P_VendorURL", "ftp://example.com/");
                window.Gui.DataManager.GetParameterData("P_VendorURL", out ParameterData url);
                url.UpdateValueImage();
                Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                Assert.Equal("Kinos_1: " + Resources.Dialog_Title_Warning + ": Not able to Launch URL - ftp://example.com/", window.Frame.Messages.Last());
            }
        }
    }
}
