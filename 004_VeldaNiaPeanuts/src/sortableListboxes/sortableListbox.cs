using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace VeldaNia.Peanuts.sortableListboxes {
    /// <summary>
    /// List box that sorts its items with an exchangeable IComparer and can hide or show the list
    /// while the items are being swapped.
    /// </summary>
    public class sortableListbox : ListBox {

        /// <summary>
        /// speichert den für die Sortierung zuständigen Comparer
        /// </summary>
        private IComparer _Comparer = null;
        /// <summary>
        /// soll während des Sortierens die Liste gezeichnet werden, d.h. die Sortierung animiert werden?
        /// </summary>
        private bool _PreviewWhileSorting = false;

        /// <summary>
        /// vorhandene Sort-Methode de Elternklasse überschreiben (Methode ist protected! und kann daher nicht benutzt werden - von aussend steht nur public sort() zur Verfügung)
        /// </summary>
        public void sort() {
            // ListBox.Sort is protected, so this public wrapper is the only way for callers
            // outside the class to start a sort.
            Sort();
        }

        /// <summary>
        /// vorhandene Sort-Methode de Elternklasse überschreiben
        /// </summary>
        protected override void Sort() {
            // wenn Sortierung unterbrochen wurde, dann jetzt beenden
            if (!_continueSorting) return;
            /* ansonsten gilt:
             *  _continueSorting = true,  wenn nicht gerade unterbrochen wurde
             *  _continueSorting = false, wenn gerade aktuell unterbrochen wird
             */

            // kein Abbruch angefordert => markieren, dass gerade nicht abgebochen wird
            _continueSorting = false;

            // Sortierung
            lock (this._synchObjSort) {
                // Until the sort completes, OnPaint and OnDrawItem suppress drawing unless
                // PreviewWhileSorting is set.
                _isSorted = false;
                _continueSorting = true; // Sortieren erlaubt

                // Innere Variablen
                bool swapped;
                int i;
                Object temp;

                // Layout stays suspended during the swaps and is resumed only when the sort runs
                // to the end.
                SuspendLayout();
                if (_Comparer == null) {
                    // wenn kein IComparer vorhanden ist, sollte einfach die Standardsortierung der Basisklasse verwendet werden
                    base.Sort();
                }
                else {
                    // Ansonsten müssen die Items sortiert werden
                    do {
                        // Each pass walks from the end towards the start and compares neighbours i
                        // and i+1. With 4 items, i takes the values 2, 1 and 0.
                        i = Items.Count - 1;
                        swapped = false;

                        // Do comparisons, for each pair
                        while (_continueSorting && (--i) > -1) {
                            // if comparison returns less for second item, then swap
                            if (_Comparer.Compare(Items[i + 1], Items[i]) < 0) {
                                // Swap
                                temp = Items[i + 1];
                                // Writing the Items entries directly changes the list in place, so
                                // any selection depends on item positions during the sort.
                                Items[i + 1] = Items[i];
                                Items[i] = temp;
                                swapped = true;
                                // DoEvents lets the list repaint during the sort. It also lets a
                                // reentrant Sort call on the same thread get past the lock, and
                                // that call sets _continueSorting to false, which stops this
                                // running pass.
                                Application.DoEvents();
                            }
                        }

                        // Keep doing this while swaps occur.
                    }
                    while (_continueSorting && swapped != false);
                }

                // After a stopped sort, _isSorted stays false and layout stays suspended until a
                // later sort runs to completion.
                if (_continueSorting) {

                    _isSorted = true; // ab jetzt alle Items anzeigen
                    this.Invalidate(true); // gesamte Liste neu zeichnen
                    ResumeLayout(true);
                }
            }
        }

        /// <summary>
        /// Sortierung der Listbox anpassen, soll die Klasse IComparer selbst überschreiben
        /// </summary>
        public System.Collections.IComparer Comparer {
            get {
                return this._Comparer;
            }
            set {
                // A new comparer takes effect at once only when Sorted is true; otherwise the next
                // call to sort() applies it.
                this._Comparer = value;
                if (this.Sorted) {
                    this.Sort();
                }
            }
        }

        /// <summary>
        /// Verhindern, dass die ListBox die Items selbst anzeigt
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e) {
            // While a sort is in progress and preview is off, painting is skipped, so the swaps
            // are not visible.
            if (_isSorted || PreviewWhileSorting) {
                base.OnPaint(e);
            }
        }
        /// <summary>
        /// Verhindern, dass die ListBox die Items selbst anzeigt
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawItem(DrawItemEventArgs e) {
            if (_isSorted || PreviewWhileSorting) {
                base.OnDrawItem(e);
            }
        }

        /// <summary>
        /// soll die Sortierung angezeigt werden oder nicht
        /// </summary>
        public bool PreviewWhileSorting {
            get {
                return _PreviewWhileSorting;
            }
            set {
                this._PreviewWhileSorting = value;
            }
        }

        /// <summary>
        /// soll die Sortierung unterbrochen werden?
        /// </summary>
        private bool _continueSorting = true;
        /// <summary>
        /// merkt sich, ob die Liste schon in ihre sortierte Reihenfolge gebracht wurde..?
        /// </summary>
        private bool _isSorted = true;
        /// <summary>
        /// Sperrobjekt für die Sortierung der Items
        /// </summary>
        private Object _synchObjSort = new Object();
    }
}
