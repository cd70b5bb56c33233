using System;
using System.Runtime.CompilerServices;

namespace VeldaNia.Peanuts
{
    /// <summary>
    /// alle Events im Programm bündeln...<br/>
    /// (alte Form Events durch Interfaces ersetzen) einmalig alle Events die im Peanuts-Hauptfenster abgefangen/registriert sind speichern
    /// </summary>
    public class PeanutsEvents
    {

        /// <summary>
        /// DelegateMethode für geänderte Gefallenendaten
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="GefallenID"></param>
        internal delegate void GefallenDataChangedHandler(object Src, int GefallenID);
        /// <summary>
        /// EventDelegate bei geänderten Personendaten
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="PersonenID"></param>
        /// <param name="isGefallenDataChanged"></param>
        internal delegate void PersonDataChangedHandler(object Src, int PersonenID, bool isGefallenDataChanged);
        /// <summary>
        /// EventDelegate bei geänderten Schlagworten: fireSchlagworteChanged
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="changedSchlagwortID"></param>
        internal delegate void SchlagworteChangedHandler(object Src, int changedSchlagwortID);
        /// <summary>
        /// EventDelegate bei geändertem ausgewähltem Gefallenen: fireSelectedGefallenChanged
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="GefallenID"></param>
        internal delegate void SelectedGefallenChangedHandler(object Src, int GefallenID);
        /// <summary>
        /// Delegatemethode bei geänderter Person
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="PersonenID"></param>
        internal delegate void aktuellePersonChangedHandler(object Src, int PersonenID);

        /// <summary>
        /// Eventer bei geänderter Person
        /// </summary>
        private aktuellePersonChangedHandler _aktuellePersonChanged;
        /// <summary>
        /// bei geänderter Person, auslösen...
        /// </summary>
        internal event aktuellePersonChangedHandler aktuellePersonChangedEvent
        {
            // Synchronized locks the instance during add and remove, so concurrent subscriptions
            // do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _aktuellePersonChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _aktuellePersonChanged -= value;
            }
        }
        /// <summary>
        /// Person hat sich geändert...
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="PersonenID"></param>
        internal void fireAktuellePersonChanged(Object Src, int PersonenID)
        {
            // Without subscribers nothing is raised. An exception in one handler is swallowed,
            // and the remaining handlers in the invocation list still run.
            if (_aktuellePersonChanged != null)
            {
                try
                {
                    foreach (aktuellePersonChangedHandler handler in _aktuellePersonChanged.GetInvocationList())
                    {
                        try
                        {
                            handler(Src, PersonenID);
                        }
                        catch (Exception) { }
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Eventer bei geändertem Gefallenen
        /// </summary>
        private SelectedGefallenChangedHandler _SelectedGefallenChanged;
        /// <summary>
        /// Item im Ereignisview hat sich geändert! Das Formular soll sich updaten...
        /// </summary>
        internal event SelectedGefallenChangedHandler SelectedGefallenChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _SelectedGefallenChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _SelectedGefallenChanged -= value;
            }
        }
        /// <summary>
        /// Item im Ereignisview hat sich geändert! Das Formular soll sich updaten...
        /// </summary>
        /// <param name="Src">der Auslöser</param>
        /// <param name="GefallenID">ID des Gefallenen (auch wenn nur der Anlass geändert wird)</param>
        internal void fireSelectedGefallenChanged(Object Src, int GefallenID)
        {
            if (_SelectedGefallenChanged != null)
            {
                try
                {
                    _SelectedGefallenChanged.Invoke(Src, GefallenID);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// PersonenDaten haben sich geändert...
        /// </summary>
        internal event PersonDataChangedHandler PersonDataChangedEvent
        {
            // Backed by the field _PersonDataChanged, which is declared below with
            // _GefallenDataChanged and _SchlagworteChanged.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _PersonDataChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _PersonDataChanged -= value;
            }
        }
        /// <summary>
        /// PersonenDaten haben sich geändert...
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="PersonenID"></param>
        /// <param name="isGefallenDataChanged"></param>
        internal void firePersonDataChanged(Object Src, int PersonenID, bool isGefallenDataChanged)
        {
            // The handler list is read twice without a local copy. If the last handler
            // unsubscribes in between, reading it throws a NullReferenceException, and the catch
            // swallows it.
            if (_PersonDataChanged != null)
            {
                try
                {
                    foreach (PersonDataChangedHandler handler in _PersonDataChanged.GetInvocationList())
                    {
                        try
                        {
                            handler(Src, PersonenID, isGefallenDataChanged);
                        }
                        catch (Exception) { }
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Gefallenendaten haben sich geändert...
        /// </summary>
        internal event GefallenDataChangedHandler GefallenDataChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _GefallenDataChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _GefallenDataChanged -= value;
            }
        }
        /// <summary>
        /// Gefallenendaten haben sich geändert...
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="GefallenID"></param>
        internal void fireGefallenDataChanged(Object Src, int GefallenID)
        {
            if (_GefallenDataChanged != null)
            {
                try
                {
                    foreach (GefallenDataChangedHandler handler in _GefallenDataChanged.GetInvocationList())
                    {
                        try
                        {
                            handler(Src, GefallenID);
                        }
                        catch (Exception) { }
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Schlagworte haben sich geändert...
        /// </summary>
        internal event SchlagworteChangedHandler SchlagworteChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _SchlagworteChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _SchlagworteChanged -= value;
            }
        }
        /// <summary>
        /// Schlagworte haben sich geändert...
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="changedSchlagwortID"></param>
        internal void fireSchlagworteChanged(Object Src, int changedSchlagwortID)
        {
            try
            {
                // There is no null check here. Without subscribers, Invoke throws a
                // NullReferenceException, which the catch swallows, so firing with no listeners
                // does nothing. An ID of -1 means the whole keyword tree changed.
                _SchlagworteChanged.Invoke(Src, changedSchlagwortID);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Eventer bei geänderten Personendaten
        /// </summary>
        private PersonDataChangedHandler _PersonDataChanged;
        /// <summary>
        /// geändertenGefallenendaten
        /// </summary>
        private GefallenDataChangedHandler _GefallenDataChanged;
        /// <summary>
        /// geänderte Schlagworte
        /// </summary>
        private SchlagworteChangedHandler _SchlagworteChanged;

        /// <summary>
        /// Internal constructor, so only code in this assembly creates the event hub.
        /// </summary>
        internal PeanutsEvents()
        {
        }
    }

}
