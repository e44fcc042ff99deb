using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace BranoRex.Menu.Tester
{
    /// <summary>
    /// Shows a self-test results file as a read-only tree of its elements, attributes and text.
    /// </summary>
    public class frmRunSelfTestResult : Form
    {
        private TreeView tvResults;

        public frmRunSelfTestResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the XML file into the tree, all nodes expanded. A file that is not XML throws.
        /// </summary>
        public void SelfTestReport(string xmlPath)
        {
            var root = XDocument.Load(xmlPath).Root;
            tvResults.BeginUpdate();
            tvResults.Nodes.Clear();
            tvResults.Nodes.Add(ToNode(root));
            tvResults.ExpandAll();
            tvResults.EndUpdate();
            Text = "Self-Test Results - " + Path.GetFileName(xmlPath);
        }

        /// <summary>
        /// One node per element, named after it, holding "name = value" for each attribute, then
        /// its text and child elements in document order.
        /// </summary>
        private static TreeNode ToNode(XElement element)
        {
            var node = new TreeNode(element.Name.LocalName);
            foreach (var attribute in element.Attributes())
            {
                node.Nodes.Add(attribute.Name.LocalName + " = " + attribute.Value);
            }
            foreach (var child in element.Nodes())
            {
                if (child is XElement childElement)
                    node.Nodes.Add(ToNode(childElement));
                else if (child is XText text && !string.IsNullOrWhiteSpace(text.Value))
                    node.Nodes.Add(text.Value.Trim());
            }
            return node;
        }

        private void InitializeComponent()
        {
            this.tvResults = new TreeView();
            this.SuspendLayout();
            // 
            // tvResults
            // 
            this.tvResults.Dock = DockStyle.Fill;
            this.tvResults.LabelEdit = false;
            this.tvResults.Name = "tvResults";
            this.tvResults.TabIndex = 0;
            // 
            // frmRunSelfTestResult
            // 
            this.ClientSize = new System.Drawing.Size(480, 400);
            this.Controls.Add(this.tvResults);
            this.Name = "frmRunSelfTestResult";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Self-Test Results";
            this.ResumeLayout(false);
        }
    }
}
