/*
 * Holds the single add-in instance for the rest of the program. The setter accepts one assignment
 * and throws NotSupportedException on any later one, so the value cannot be replaced once set.
 */
using System;
using System.Windows.Forms;
using Arm.WordCommon;
using Microsoft.Office.Interop.Word;
using System.Diagnostics;
using ArmPanel.Toolbars;

namespace ArmPanel
{
    [DebuggerNonUserCode]
    internal sealed class Globals
    {
        
        public Globals()
        {
        }

        private static ThisAddIn _ThisAddIn;

        internal static ThisAddIn ThisAddIn
        {
            get
            {
                return _ThisAddIn;
            }
            set
            {
                if ((_ThisAddIn == null))
                {
                    _ThisAddIn = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
    }
}
