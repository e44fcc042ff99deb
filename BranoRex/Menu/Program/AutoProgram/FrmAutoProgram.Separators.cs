/*
 * Holds two shared delimiter arrays for the auto-program form: a bare line feed and a
 * carriage-return plus line-feed pair.
 */
using System.Xml.Serialization;
using Model;
using Model.TestProgram;
using Model.TestType;
using Model.TestType.Interface;
using System.Windows.Forms;
using SchematicDefinition;
using Service;
using Model.Enums;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class FrmAutoProgram : Form
    {
        /// <summary>
        /// One-element string arrays fit the String.Split(string[], StringSplitOptions) overload.
        /// </summary>
        private static readonly string[] separator = { "\n" };
        private static readonly string[] separatorArray = { "\r\n" };
    }
}
