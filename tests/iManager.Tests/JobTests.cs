using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace iManager.Tests
{
    /// <summary>One short test for each job of the program, as its user runs it.</summary>
    public class JobTests
    {
        [Fact]
        public void Job01_StartShowsTestCasesAndLabHosts()
        {
            using (Lab lab = new Lab())
            {
                Assert.Equal("TC & LAB Resources Navigation", lab.Navigation.Text);
                TreeNode root = lab.Tests.Nodes[0];
                Assert.Equal("COMA_CONFIG", root.Text);
                Assert.Equal("DL", root.Nodes[0].Text);
                Assert.Equal("DL_TCP_1UE_EPA_PL.txt", root.Nodes[0].Nodes[0].Text);
                Assert.Equal("DL_UDP_2UE_AWGN_PL.txt", root.Nodes[0].Nodes[1].Text);
                Assert.Equal("UL_UDP_1UE_OFF_OFF.txt", root.Nodes[1].Nodes[0].Text);
                TreeNode lin = lab.Resources.Nodes["LIN"];
                Assert.Equal("LIN-1", lin.Nodes[0].Text);
                Assert.Equal("LIN-2", lin.Nodes[1].Text);
                Assert.Contains("IP: 127.0.0.21", lin.Nodes[0].Nodes[0].Text);
            }
        }
    }
}
