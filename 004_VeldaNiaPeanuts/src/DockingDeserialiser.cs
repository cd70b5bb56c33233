using System;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;

namespace VeldaNia.Peanuts
{
    /// <summary>
    /// Antwort von if_PeanutsView.deserialize: Return heißt, die vorhandene Instanz wird wieder verwendet.
    /// </summary>
    internal enum DockContainerState
    {
        Return
    }

    /// <summary>
    /// Stellt die gespeicherte Anordnung der Fenster wieder her. Ein Persist-String lautet
    /// "Typ|Breite;Höhe[|Daten des Fensters]"; ein Fehler bricht das Laden mit einer Exception ab.
    /// </summary>
    internal static class DockingDeserialiser
    {
        internal static void deserialize(DockPanel dockPanel, Stream stream, PeanutsEvents PEvents)
        {
            dockPanel.LoadFromXml(stream, delegate(string persistString)
            {
                string[] Teile = persistString.Split(new char[] { '|' }, 3);
                Type typ = typeof(DockingDeserialiser).Assembly.GetType(Teile[0], true);
                if_PeanutsView view = typ == typeof(View.frmWiedervorlage)
                    ? View.frmWiedervorlage.Wiedervorlage
                    : (if_PeanutsView)Activator.CreateInstance(typ, true);
                view.deserialize(PEvents, Teile.Length > 2 ? Teile[2] : null);
                if (Teile.Length > 1)
                    view.deserializeFloatDefaultSize(Teile[1]);
                return view;
            });
        }
    }
}
