using System.Collections.Generic;
using System.Windows.Forms;
using PelmeLia;
using VeldaNia.ML;

namespace VeldaNia.Peanuts
{
    /// <summary>
    /// Beschriftet Fenster, Controls und Menüs aus der Sprachressource: der Bereich ist der Name
    /// des Fensters, die ID der Name des Controls bzw. Menüeintrags. Controls ohne ID behalten
    /// ihren Text.
    /// </summary>
    internal static class autoBeschriftung
    {
        /// <summary>
        /// Fenstertitel (ID "Text") und alle enthaltenen Controls beschriften
        /// </summary>
        internal static void setBeschriftungen(Control form, if_LangRes res)
        {
            List<string> IDs = res.getIDs(form.Name);
            if (IDs.Contains("Text"))
                form.Text = res.getText("Text", form.Name);
            setBeschriftungen(form.Controls, res, form.Name, IDs);
        }

        private static void setBeschriftungen(Control.ControlCollection Controls, if_LangRes res, string Bereich, List<string> IDs)
        {
            foreach (Control ctrl in Controls)
            {
                if (IDs.Contains(ctrl.Name))
                    ctrl.Text = res.getText(ctrl.Name, Bereich);
                VeldaNiaOptionGroup og = ctrl as VeldaNiaOptionGroup;
                if (og != null && og.Options != null)
                {
                    string[] Options = og.Options;
                    for (int i = 0; i < Options.Length; i++)
                    {
                        string ID = ctrl.Name + ".Options[" + i + "]";
                        if (IDs.Contains(ID))
                            Options[i] = res.getText(ID, Bereich);
                    }
                    // neue Optionen bauen die Schaltflächen neu auf, die Auswahl bleibt erhalten
                    int Auswahl = og.Selected;
                    og.Options = Options;
                    og.Selected = Auswahl;
                }
                setBeschriftungen(ctrl.Controls, res, Bereich, IDs);
            }
        }

        /// <summary>
        /// Einträge eines Menüs oder einer Toolbar samt Untermenüs beschriften
        /// </summary>
        internal static void setBeschriftungen(ToolStrip strip, if_LangRes res, string Bereich)
        {
            setBeschriftungen(strip.Items, res, Bereich, res.getIDs(Bereich));
        }

        private static void setBeschriftungen(ToolStripItemCollection Items, if_LangRes res, string Bereich, List<string> IDs)
        {
            foreach (ToolStripItem item in Items)
            {
                if (IDs.Contains(item.Name))
                    item.Text = res.getText(item.Name, Bereich);
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null)
                    setBeschriftungen(dropDown.DropDownItems, res, Bereich, IDs);
            }
        }
    }
}
