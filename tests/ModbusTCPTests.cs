using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FdtFrame;
using JaldeMex.DtmGuiLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The Modbus TCP DTM GUI as FdtFrame builds it.
    /// </summary>
    public class ModbusTCPTests
    {
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        [Fact]
        public void StartShowsDtmVersionAndTimeout()
        {
            using (FrameWindow window = FrameWindow.Build(new[] { "ModbusTCP" }))
            {
                Label description = (Label)typeof(StdDtmFormControl).GetField("labelDeviceDescription", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window.Gui);
                Assert.Equal(window.Core.GetDTMVersion(), description.Text);
                dcTextBox timeout = Find<dcTextBox>(window.Gui, "dcTextBoxTimeout");
                Assert.Equal("1000", timeout.dscTextBox1.Text);
            }
        }
    }
}
