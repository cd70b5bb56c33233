/*
 * Runs the main MDI window: it builds the menu and toolbar images, restores the docking layout
 * saved by the last run, and routes menu and toolbar commands to the person, Gefallen, Schlagworte
 * and Wiedervorlage views. One shared PeanutsEvents object links the views; this form listens to
 * it to enable or disable commands when the current person or Gefallen changes. The constructor
 * runs first, then Load restores the layout, assigns frmTool and creates any missing views, so
 * every handler that reads frmTool relies on Load having run. Closing saves the layout to isolated
 * storage, saves the window position and removes the language listener.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using WeifenLuo.WinFormsUI.Docking;
using static VeldaNia.ML.Languages;

namespace VeldaNia.Peanuts.View
{

    public partial class mdiPeanuts : Form
    {
        /// <summary>
        /// Left side toolbox content. It is only assigned in Load, either from the restored layout
        /// or newly created, and many handlers read its Ergebnisse list to find the selected
        /// person.
        /// </summary>
        private frmToolbar frmTool;
        /// <summary>
        /// Single event hub created in the constructor and handed to every dock content through
        /// PEvents, so all views and this form see the same person and Gefallen change
        /// notifications.
        /// </summary>
        private PeanutsEvents _PeanutsEvents = null;

        /// <summary>
        /// Gefallen ID from the last SelectedGefallenChanged notification; 0 means none is
        /// selected, and the edit command passes this value to frmGefallen.
        /// </summary>
        private int _curGefallenID = 0;
        /// <summary>
        /// Kept in a field so that the same delegate instance can be removed from MLLanguages when
        /// the form is closed.
        /// </summary>
        VeldaNia.ML.Languages.LangChangeHandler lch;

        public mdiPeanuts(string[] args)
        {
            // The designer controls must exist before the theme, the images and the status bar
            // texts below are applied to them.
            InitializeComponent();
            dockPan.Theme = new VeldaNia.Peanuts.Docking.SchlichtesTheme();

            // Each of these calls raises the splash screen's progress value by one, so the bar
            // moves as construction advances.
            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Bilder an Menüs anpassen
            miPeanutsOptionen.Image = ToolbarImage.getImage(ToolbarImage.Peanuts.Optionen);
            miPeanutsBeenden.Image = ToolbarImage.getImage(ToolbarImage.Peanuts.Beenden);
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Bilder an Menüs/Strips anpassen
            miPersonNeu.Image = ToolbarImage.getImage(ToolbarImage.Person.Neu);
            miPersonBearbeiten.Image = ToolbarImage.getImage(ToolbarImage.Person.Bearbeiten);
            miPersonLoeschen.Image = ToolbarImage.getImage(ToolbarImage.Person.Loeschen);
            tsbPersonNeu.Image = ToolbarImage.getImage(ToolbarImage.Person.Neu);
            tsbPersonBearbeiten.Image = ToolbarImage.getImage(ToolbarImage.Person.Bearbeiten);
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Bilder an Menüs/Strips anpassen
            miGefallenNeu.Image = ToolbarImage.getImage(ToolbarImage.Gefallen.Neu);
            miGefallenBearbeiten.Image = ToolbarImage.getImage(ToolbarImage.Gefallen.Bearbeiten);
            tsbGefallenNeu.Image = ToolbarImage.getImage(ToolbarImage.Gefallen.Neu);
            tsbGefallenBearbeiten.Image = ToolbarImage.getImage(ToolbarImage.Gefallen.Bearbeiten);
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Bilder an Menüs/Strips anpassen
            miSchlagworteNeu.Image = ToolbarImage.getImage(ToolbarImage.Schlagworte.Neu);
            miSchlagworteBearbeiten.Image = ToolbarImage.getImage(ToolbarImage.Schlagworte.Bearbeiten);
            miSchlagworteLoeschen.Image = ToolbarImage.getImage(ToolbarImage.Schlagworte.Loeschen);
            tsbSchlagworteNeu.Image = ToolbarImage.getImage(ToolbarImage.Schlagworte.Neu);
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Bilder an Menüs/Strips anpassen
            miAnsichtPerson.Image = ToolbarImage.getImage(ToolbarImage.Ansicht.Person);
            miAnsichtGefallen.Image = ToolbarImage.getImage(ToolbarImage.Ansicht.Gefallen);
            miAnsichtWiedervorlagen.Image = ToolbarImage.getImage(ToolbarImage.Ansicht.Wiedervorlage);
            miAnsichtDefault.Image = ToolbarImage.getImage(ToolbarImage.Ansicht.Default);
            tsbAnsichtPerson.Image = ToolbarImage.getImage(ToolbarImage.Ansicht.Person);
            tsbAnsichtWiedervorlagen.Image = ToolbarImage.getImage(ToolbarImage.Ansicht.Wiedervorlage);
            tsbAnsichtGefallen.Image = ToolbarImage.getImage(ToolbarImage.Ansicht.Gefallen);
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Bilder an Menüs anpassen
            miQuestionmarkHilfe.Image = ToolbarImage.getImage(ToolbarImage.Questionmark.Hilfe);
            miQuestionmarkInfo.Image = ToolbarImage.getImage(ToolbarImage.Questionmark.Info);
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Legt die Position der Form fest
            // Restores the stored window bounds from the current user's registry key under
            // Program.RegKeyHome.
            Positioning.Load(this, RegistryHive.CurrentUser, Program.RegKeyHome);
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Window-State holen
            // If the restored state is minimized, the window is opened in normal state instead so
            // it does not start out of sight.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Setzt die Statusbarwerte
            // Called once by hand with no source and no old language so that the labels match
            // Program.Sprache from the start; later changes arrive through the registered
            // listener.
            LangChanged(null, null, Program.Sprache);
            lch = new LangChangeHandler(LangChanged);
            MLLanguages.addLangChangeListener(lch);
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Anmelden zum Eventhandeln
            // Created here and not in Load, because Load passes this same instance to the layout
            // deserialiser and to the views it creates.
            _PeanutsEvents = new PeanutsEvents();
            _PeanutsEvents.aktuellePersonChangedEvent += new PeanutsEvents.aktuellePersonChangedHandler(aktuellePersonChanged);
            _PeanutsEvents.SelectedGefallenChangedEvent += new PeanutsEvents.SelectedGefallenChangedHandler(SelectedGefallenChanged);
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
        }


        #region Internationalisierung
        /// <summary>
        /// Handles a language switch: it stores the new language, relabels the form, the main menu
        /// and the toolbar from Program.LangRes, and refreshes the language label in the status
        /// bar.
        /// </summary>
        private void LangChanged(VeldaNia.ML.Languages Src, string oldLang, string newLang)
        {
            Program.Sprache = newLang;

            #region Beschriftungen anpassen.
            autoBeschriftung.setBeschriftungen(this, Program.LangRes);
            // The menu and toolbar texts are looked up under this form's Name as the section, the
            // same section used for the status bar tooltip below.
            autoBeschriftung.setBeschriftungen(Menu_Main, Program.LangRes, this.Name);
            autoBeschriftung.setBeschriftungen(tsToolStrip, Program.LangRes, this.Name);
            #endregion

            slblSprache.Text = Program.Sprache;
            slblSprache.ToolTipText = Program.LangRes.getText("slblSprache.Tooltip", this.Name);
            // The data label's tooltip is cleared on every language change.
            this.slblData.ToolTipText = "";
        }
        #endregion

        #region internal Event-Handling

        #region allgemeines
        #region Ansicht.Menü
        #region Ansicht.Menü.Personen anzeigen
        /// <summary>
        /// Opens the person view or brings it forward. The open instance is kept in the menu item's
        /// Tag; Tag is null until the first click and again after the view has been closed.
        /// </summary>
        private void miAnsichtPerson_Click(object sender, EventArgs e)
        {
            frmPersonGefallen pers = this.miAnsichtPerson.Tag as frmPersonGefallen;
            if (pers == null)
            {
                pers = new frmPersonGefallen();
                this.miAnsichtPerson.Tag = pers;
                pers.PEvents = _PeanutsEvents;
                // VisibleChanged keeps the check marks of the menu item and toolbar button in
                // step; FormClosed clears the Tag so the next click builds a new view.
                pers.VisibleChanged += new EventHandler(DockContent_VisibleChanged);
                pers.FormClosed += new FormClosedEventHandler(frmPersonGefallen_FormClosed);
                pers.Show(dockPan, DockState.Document);
                // A view opened after a person was already selected would be empty, so the current
                // selection is announced again through the shared events.
                ErgebnissItem currentItem = frmTool.Ergebnisse.SelectedItem;
                if (currentItem != null)
                {
                    _PeanutsEvents.fireAktuellePersonChanged(this, currentItem.PersonenID);
                }
            }
            else
            {
                // A hidden view keeps its Tag, so it is shown again instead of being recreated.
                if (!pers.Visible) pers.Show();
                pers.Activate();
            }
        }

        /// <summary>
        /// Works as a toggle: a missing or hidden view is opened through the menu handler, a
        /// visible one is hidden but kept for later reuse.
        /// </summary>
        private void tsbAnsichtPerson_Click(object sender, EventArgs e)
        {
            DockContent tag = miAnsichtPerson.Tag as DockContent;
            if (tag == null || !tag.Visible)
            {
                miAnsichtPerson_Click(miAnsichtPerson, new EventArgs());
            }
            else
            {
                tag.Hide();
            }
        }
        #endregion

        #region Ansicht.Menü.Gefallene anzeigen
        /// <summary>
        /// Same pattern as the person view, using the Gefallen menu item's Tag to hold the single
        /// open frmGefallen.
        /// </summary>
        private void miAnsichtGefallen_Click(object sender, EventArgs e)
        {
            frmGefallen geds = this.miAnsichtGefallen.Tag as frmGefallen;
            if (geds == null)
            {
                geds = new frmGefallen();
                this.miAnsichtGefallen.Tag = geds;
                geds.PEvents = _PeanutsEvents;
                geds.VisibleChanged += new EventHandler(DockContent_VisibleChanged);
                geds.FormClosed += new FormClosedEventHandler(frmGefallen_FormClosed);
                geds.Show(dockPan, DockState.Document);
                ErgebnissItem currentItem = frmTool.Ergebnisse.SelectedItem;
                // With no selected result, a placeholder item built with 0 is used so that the
                // events below still fire.
                if (currentItem == null) currentItem = new ErgebnissItem(frmTool.Ergebnisse, 0);
                // The latest Gefallen of the person is announced before the person itself; the
                // receivers of these two events run in this order.
                _PeanutsEvents.fireSelectedGefallenChanged(this, Program.Datenbank.getLatestGefallenIDFromPerson(currentItem.PersonenID));
                _PeanutsEvents.fireAktuellePersonChanged(this, currentItem.PersonenID);
            }
            else
            {
                if (!geds.Visible) geds.Show();
                geds.Activate();
            }
        }

        /// <summary>
        /// Toggle for the Gefallen view, the same as the person toolbar button.
        /// </summary>
        private void tsbAnsichtGefallen_Click(object sender, EventArgs e)
        {
            DockContent tag = miAnsichtGefallen.Tag as DockContent;
            if (tag == null || !tag.Visible)
            {
                miAnsichtGefallen_Click(miAnsichtGefallen, new EventArgs());
            }
            else
            {
                tag.Hide();
            }
        }
        #endregion

        #region Ansicht.Menü.Wiedervorlagen anzeigen
        /// <summary>
        /// The Wiedervorlage view is the single static instance on frmWiedervorlage, set up in
        /// Load, so it is only shown and activated here and never created.
        /// </summary>
        private void miAnsichtWiedervorlagen_Click(object sender, EventArgs e)
        {
            if (!frmWiedervorlage.Wiedervorlage.Visible) frmWiedervorlage.Wiedervorlage.Show();
            frmWiedervorlage.Wiedervorlage.Activate();
        }

        /// <summary>
        /// Toggle: shows the Wiedervorlage view through the menu handler when it is not visible,
        /// otherwise hides it.
        /// </summary>
        private void tsbAnsichtWiedervorlagen_Click(object sender, EventArgs e)
        {
            if (frmWiedervorlage.Wiedervorlage == null || !frmWiedervorlage.Wiedervorlage.Visible)
            {
                miAnsichtWiedervorlagen_Click(frmWiedervorlage.Wiedervorlage, new EventArgs());
            }
            else
            {
                frmWiedervorlage.Wiedervorlage.Hide();
            }
        }
        #endregion

        #region Ansicht.Menü.Default
        /// <summary>
        /// Restores the default layout: a fixed window size of 1000 by 744 at (12, 0), toolbox
        /// docked left with the result list below it at proportion 0.43, person view as a document,
        /// Gefallen view hidden. Load also calls it on a first start, when no saved layout could be
        /// read.
        /// </summary>
        private void miAnsichtDefault_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            this.Location = new Point(12, 0);
            this.Size = new Size(1000, 744);

            frmTool.DockState = DockState.DockLeft;
            frmTool.Ergebnisse.Show(frmTool.PanelPane,
                DockAlignment.Bottom, 0.43);

            DockContent content = miAnsichtPerson.Tag as DockContent;
            if (content == null)
            {
                // If the person view has never been opened it is created through its menu handler,
                // which also wires its events and stores it in the Tag.
                miAnsichtPerson_Click(miAnsichtPerson, new EventArgs());
            }
            else
            {
                content.Show(dockPan, DockState.Document);
            }

            content = miAnsichtGefallen.Tag as DockContent;
            if (content != null) content.Hide();

            // The Wiedervorlage window only floats when it holds entries (controls in panScroll);
            // with none it stays hidden.
            if (frmWiedervorlage.Wiedervorlage.panScroll.Controls.Count > 0)
            {
                frmWiedervorlage.Wiedervorlage.Show(dockPan, DockState.Float);
                frmWiedervorlage.Wiedervorlage.FloatPane.FloatWindow.Size = frmWiedervorlage.DefaultSize;
            }
            else
            {
                frmWiedervorlage.Wiedervorlage.DockState = DockState.Hidden;
            }

            // The toolbox is activated last so it has the focus, then reset.
            frmTool.Activate();
            frmTool.reset();
        }
        #endregion
        #endregion

        #region Peanuts.Menü
        #region Peanuts.Menü.Optionen
        /// <summary>
        /// Opens the options dialog modally and keeps the language that was active before it
        /// opened, so it can be put back when the dialog is not confirmed.
        /// </summary>
        private void miPeanutsOptionen_Click(object sender, EventArgs e)
        {
            string LastLanguage = Program.Sprache;
            frmOptionen Opt = new frmOptionen();
            // Only an OK result is stored. The language goes to HKEY_CURRENT_USER; the database
            // path goes to HKEY_LOCAL_MACHINE (its key is created there), and only when that file
            // exists. Any exception is ignored.
            if (DialogResult.OK.Equals(Opt.ShowDialog(this)))
            {
                RegistryKey AppKey = null;
                try
                {
                    // OpenSubKey gives no key when it does not exist under the current user, so
                    // SetValue then throws and the language is not stored.
                    AppKey = Registry.CurrentUser.OpenSubKey(Program.RegKeyHome, true);
                    AppKey.SetValue("language", Opt.cboSprache.SelectedItem.ToString(), RegistryValueKind.String);
                }
                catch (Exception) { }
                finally
                {
                    if (AppKey != null) AppKey.Close();
                }

                try
                {
                    FileInfo fi = new FileInfo(Opt.txtDatenbank.Text); // wenn Datenbank net da dann halt nüscht
                    if (fi.Exists)
                    {
                        AppKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Program.RegKeyHome);
                        AppKey.SetValue("acd", Opt.txtDatenbank.Text, RegistryValueKind.String);
                    }
                }
                catch (Exception) { }
                finally
                {
                    if (AppKey != null) AppKey.Close();
                }
            }
            else
            {
                // Any result other than OK puts Program.Sprache back to the value from before the
                // dialog.
                Program.Sprache = LastLanguage;
            }
            // The dialog is only disposed after its controls have been read above.
            Opt.Dispose();
        }
        #endregion

        #region Peanuts.Menü.Beenden
        private void miPeanutsBeenden_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #endregion

        #region Gefallen.Menü
        #region Gefallen.Menü.Neu
        /// <summary>
        /// Creates a new Gefallen for the selected person. Without a working licence the purchase
        /// dialog is shown instead, and with no selected person nothing happens.
        /// </summary>
        private void miGefallenNeu_Click(object sender, EventArgs e)
        {
            if (Program.Lizenz.isWorking)
            {
                ErgebnissItem currentItem = frmTool.Ergebnisse.SelectedItem;
                if (currentItem == null) return;
                frmGefallen view = new frmGefallen(currentItem.PersonenID);
                view.PEvents = _PeanutsEvents;
                if (DialogResult.OK == view.ShowDialog(this))
                {
                    // The new-entry path saves with true; the edit handler saves with false.
                    view.save(true);
                }
                view.Close();
            }
            else
            {
                Version v = typeof(Program).Assembly.GetName().Version;
                frmKaufen d = new frmKaufen(v.Major + "." + v.Minor + "." + v.Build);
                d.ShowDialog(this);
            }
        }

        /// <summary>
        /// The toolbar button reuses the menu handler and its licence check.
        /// </summary>
        private void tsbGefallenNeu_Click(object sender, EventArgs e)
        {
            miGefallenNeu_Click(sender, e);
        }
        #endregion

        #region Gefallem.Menü.Bearbeiten
        /// <summary>
        /// Opens the Gefallen dialog for the selected person and the Gefallen last announced
        /// through SelectedGefallenChanged, and saves it when the dialog returns OK.
        /// </summary>
        private void miGefallenBearbeiten_Click(object sender, EventArgs e)
        {
            if (Program.Lizenz.isWorking)
            {
                ErgebnissItem currentItem = frmTool.Ergebnisse.SelectedItem;
                if (currentItem == null) return;
                frmGefallen view = new frmGefallen(currentItem.PersonenID, _curGefallenID);
                view.PEvents = _PeanutsEvents;
                if (DialogResult.OK == view.ShowDialog(this))
                {
                    view.save(false);
                }
                view.Close();
            }
            else
            {
                Version v = typeof(Program).Assembly.GetName().Version;
                frmKaufen d = new frmKaufen(v.Major + "." + v.Minor + "." + v.Build);
                d.ShowDialog(this);
            }
        }

        private void tsbGefallenBearbeiten_Click(object sender, EventArgs e)
        {
            miGefallenBearbeiten_Click(sender, e);
        }
        #endregion
        #endregion

        #region Person.Menü
        #region Person.Menü.Neu
        private void miPersonNeu_Click(object sender, EventArgs e)
        {
            // Creating a person is done by the toolbox, whose context menu handler is called
            // directly.
            frmTool.cmiPersonenNeu_Click(sender, e);
        }

        private void tsbPersonNeu_Click(object sender, EventArgs e)
        {
            miPersonNeu_Click(sender, e);
        }
        #endregion

        #region Person.Menü.Bearbeiten
        /// <summary>
        /// Edits the selected person in a modal dialog and writes the result back to the database.
        /// </summary>
        private void miPersonBearbeiten_Click(object sender, EventArgs e)
        {
            if (Program.Lizenz.isWorking)
            {
                ErgebnissItem currentItem = frmTool.Ergebnisse.SelectedItem;
                if (currentItem != null)
                {
                    frmPerson pe = new frmPerson(_PeanutsEvents, currentItem);
                    if (DialogResult.OK.Equals(pe.ShowDialog(this)))
                    {
                        // The database update only runs when the surname is longer than two
                        // characters; a two-letter surname is dropped without saving and without
                        // notice.
                        if (pe.Nachname.Length > 2 &&
                            Program.Datenbank.updatePerson(currentItem.PersonenID,
                                                       pe.Anrede,
                                                       pe.Vorname,
                                                       pe.Nachname,
                                                       pe.Strasse,
                                                       pe.PLZ,
                                                       pe.Ort,
                                                       pe.EMail,
                                                       pe.Telefon,
                                                       pe.Mobil,
                                                       pe.Info,
                                                       pe.Bewertung,
                                                       pe.CheckedSchlagworte))
                        {
                            // Other views are told that the person's data changed only when
                            // updatePerson returned true.
                            _PeanutsEvents.firePersonDataChanged(this, currentItem.PersonenID, false);
                        }
                    }
                    pe.Dispose();
                }
            }
            else
            {
                Version v = typeof(Program).Assembly.GetName().Version;
                frmKaufen d=new frmKaufen(v.Major + "." + v.Minor + "." + v.Build);
                d.ShowDialog(this);
            }
        }

        private void tsbPersonBearbeiten_Click(object sender, EventArgs e)
        {
            miPersonBearbeiten_Click(sender, e);
        }
        #endregion

        #region Person.Menü.Löschen
        private void miPersonLoeschen_Click(object sender, EventArgs e)
        {
            if (Program.Lizenz.isWorking)
            {
                ErgebnissItem currentItem = frmTool.Ergebnisse.SelectedItem;
                if (currentItem != null)
                {
                    try
                    {
                        // The confirmation text and title come from the frmToolbar section;
                        // $Bezeichnung in the text is filled with the list item's display text.
                        VeldaNia.ML.if_LangRes lr = Program.LangRes;
                        Dictionary<string, string> Param = new Dictionary<string, string>();
                        Param.Add("$Bezeichnung", currentItem.Text);

                        if (DialogResult.Yes.Equals(MessageBox.Show(this,
                            lr.getText("Person.Text", Param, "frmToolbar"), lr.getText("Person.Titel", "frmToolbar"), MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
                        {
                            // The person is removed from the database first and then from the
                            // toolbox list. An exception in either step is reported.
                            Program.Datenbank.removePerson(currentItem.PersonenID);
                            frmTool.removePersonFromToolbox(currentItem.PersonenID);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(this, Program.LangRes.getText("DBFehler", "DB"), Program.LangRes.getText("DBFehler.Titel", "DB"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                Version v = typeof(Program).Assembly.GetName().Version;
                frmKaufen d = new frmKaufen(v.Major + "." + v.Minor + "." + v.Build);
                d.ShowDialog(this);
            }
        }
        #endregion
        #endregion

        #region Schlagworte.Menü
        #region Schlagworte.Menü.Neu
        private void miSchlagworteNeu_Click(object sender, EventArgs e)
        {
            // The new-Schlagwort dialog gets the shared events and null for its last two
            // arguments.
            if (Program.Lizenz.isWorking) Schlagworte.DialogNewSchlagwort(this, _PeanutsEvents, null, null);
            else
            {
                Version v = typeof(Program).Assembly.GetName().Version;
                frmKaufen d=new frmKaufen(v.Major + "." + v.Minor + "." + v.Build);
                d.ShowDialog(this);
            }
        }

        private void tsbSchlagworteNeu_Click(object sender, EventArgs e)
        {
            miSchlagworteNeu_Click(sender, e);
        }
        #endregion

        #region Schlagworte.Menü.Bearbeiten
        /// <summary>
        /// Editing first asks the user to pick a Schlagwort; cancelling the selection returns null
        /// and nothing else happens.
        /// </summary>
        private void miSchlagworteBearbeiten_Click(object sender, EventArgs e)
        {
            if (Program.Lizenz.isWorking)
            {
                TreeNode node = Schlagworte.DialogSelectSchlagwort(this);
                if (node != null) Schlagworte.DialogEditSchlagwort(this, _PeanutsEvents, null, node);
            }
            else
            {
                Version v = typeof(Program).Assembly.GetName().Version;
                frmKaufen d=new frmKaufen(v.Major + "." + v.Minor + "." + v.Build);
                d.ShowDialog(this);
            }
        }
        #endregion

        #region Schlagworte.Menü.Löschen
        /// <summary>
        /// Deletion uses the same selection dialog as editing and removes only the node that was
        /// picked.
        /// </summary>
        private void miSchlagworteLoeschen_Click(object sender, EventArgs e)
        {
            if (Program.Lizenz.isWorking)
            {
                TreeNode node = Schlagworte.DialogSelectSchlagwort(this);
                if (node != null) Schlagworte.DialogRemoveSchlagwort(this, _PeanutsEvents, node);
            }
            else
            {
                Version v = typeof(Program).Assembly.GetName().Version;
                frmKaufen d=new frmKaufen(v.Major + "." + v.Minor + "." + v.Build);
                d.ShowDialog(this);
            }
        }
        #endregion

        #region Schlagworte.Menü.Events
        /// <summary>
        /// Recomputed each time the menu opens: edit and delete are enabled only when the toolbox
        /// reports Schlagworte, while New stays enabled.
        /// </summary>
        private void miSchlagworte_DropDownOpening(object sender, EventArgs e)
        {
            miSchlagworteBearbeiten.Enabled = frmTool.hasSchlagworte;
            miSchlagworteLoeschen.Enabled = miSchlagworteBearbeiten.Enabled;
        }
        #endregion
        #endregion

        #region Fragezeichen.Menü
        #region Fragezeichen.Menü.Hilfe
        private void miQuestionmarkHilfe_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Fragezeichen.Menü.Freischalten
        /// <summary>
        /// Opens the registration dialog with the three-part version, whatever the licence state.
        /// </summary>
        private void miQuestionmarkFreischalten_Click(object sender, EventArgs e)
        {
            Version v = typeof(Program).Assembly.GetName().Version;
            frmRegistrieren r = new frmRegistrieren(v.Major + "." + v.Minor + "." + v.Build);
            r.ShowDialog(this);
            r.Dispose();
        }
        #endregion

        #region Fragezeichen.Menü.Kaufen
        private void miQuestionmarkKaufen_Click(object sender, EventArgs e)
        {
            // Without a browser (xdg-open on Linux) nothing opens and the program goes on.
            try
            {
                Process.Start("http://shop.softwarehaus.example");
            }
            catch (Exception) { }
        }
        #endregion

        #region Fragezeichen.Menü.Update
        private void miQuestionmarkUpdate_Click(object sender, EventArgs e)
        {
            Version v = typeof(Program).Assembly.GetName().Version;
            // The version is appended as the query string, for example "?2.1.5" for assembly
            // version 2.1.5.0.
            StringBuilder url = new StringBuilder("http://www.update.softwarehaus.example/peanuts/?");
            url.Append(v.Major);
            url.Append(".");
            url.Append(v.Minor);
            url.Append(".");
            url.Append(v.Build);
            try
            {
                // A failure to start the browser is ignored in the same way as in the purchase
                // handler.
                Process.Start(url.ToString());
            }
            catch (Exception) { }
        }
        #endregion

        #region Fragezeichen.Menü.Info
        private void miQuestionmarkInfo_Click(object sender, EventArgs e)
        {
            frmVisitenkarte v = new frmVisitenkarte();
            v.ShowDialog(this);
            v.Dispose();
        }
        #endregion
        #endregion
        #endregion

        #region Event-Handling
        #region allgemeines, was mehrmals verwendet wird
        /// <summary>
        /// Gives other code of this assembly access to the status bar's stretching data label.
        /// </summary>
        internal ToolStripStatusLabel StatusData
        {
            get
            {
                return this.slblData;
            }
        }
        #endregion

        #region von PeanutsEvents
        /// <summary>
        /// Listener for person changes: PersonenID 0 means no person, which disables editing,
        /// deleting and new Gefallen. For example ID 7 enables them and leaves the Gefallen edit
        /// state to SelectedGefallenChanged, while ID 0 also turns Gefallen editing off.
        /// </summary>
        private void aktuellePersonChanged(Object Sender, int PersonenID)
        {
            bool val = !(PersonenID == 0);
            miPersonBearbeiten.Enabled = val;
            miPersonLoeschen.Enabled = val;
            tsbPersonBearbeiten.Enabled = val;
            miGefallenNeu.Enabled = val;
            tsbGefallenNeu.Enabled = val;
            if (!val) // wenn kein Eintrag vorhanden ist, hier vorzeitig abbrechen
            {
                miGefallenBearbeiten.Enabled = val;
                tsbGefallenBearbeiten.Enabled = val;
            }
        }

        /// <summary>
        /// Stores the announced Gefallen ID for the edit command and enables editing only for a
        /// non-zero ID.
        /// </summary>
        private void SelectedGefallenChanged(Object Sender, int GefallenID)
        {
            _curGefallenID = GefallenID;
            bool val = !(_curGefallenID == 0);
            miGefallenBearbeiten.Enabled = val;
            tsbGefallenBearbeiten.Enabled = val;
        }
        #endregion

        #region beim Schließen der Form speichern
        /// <summary>
        /// Saves the current docking layout as "view.store" in the user's isolated storage,
        /// overwriting any earlier file. Load reads it back; if saving fails, the next start uses
        /// the older file or the default layout.
        /// </summary>
        private void mdiPeanuts_FormClosing(object sender, FormClosingEventArgs e)
        {
            IsolatedStorageFile f = null;
            IsolatedStorageFileStream fs = null;
            try
            {
                f = IsolatedStorageFile.GetUserStoreForDomain();
                fs = new IsolatedStorageFileStream("view.store", System.IO.FileMode.Create, f);
                // The layout is written as UTF-32 text; the deserialiser in Load reads this same
                // file.
                this.dockPan.SaveAsXml(fs, Encoding.UTF32);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (fs != null) fs.Close();
                if (f != null) f.Close();
            }
        }

        /// <summary>
        /// Completes startup after the constructor: it restores or builds all dock contents,
        /// assigns frmTool, loads the Wiedervorlagen, shows the purchase dialog without a licence,
        /// hides the splash screen and applies the default view when no layout was restored.
        /// </summary>
        private void mdiPeanuts_Load(object sender, EventArgs e)
        {
            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Ansicht standardmäßig einstellen
            // Stays true unless the saved layout can be opened and deserialised; any exception,
            // including a missing file on the first run, leaves it true.
            bool FirstStart = true;
            // Wired before the layout is restored so the Wiedervorlage check marks follow the
            // shared instance from the start.
            frmWiedervorlage.Wiedervorlage.VisibleChanged += new EventHandler(DockContent_VisibleChanged);
            #endregion

            #region Daten aus letztem Programmlauf laden
            IsolatedStorageFile f = null;
            IsolatedStorageFileStream fs = null;
            try
            {
                f = IsolatedStorageFile.GetUserStoreForDomain();
                fs = new IsolatedStorageFileStream("view.store", System.IO.FileMode.Open, f);
                DockingDeserialiser.deserialize(dockPan, fs, _PeanutsEvents);
                FirstStart = false;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (fs != null) fs.Close();
                if (f != null) f.Close();
            }
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Prüfen, ob Elemente nicht im Designer sind
            frmErgebnisse res = null;
            frmPersonGefallen pers = null;
            frmGefallen geds = null;
            frmWiedervorlage wied = null;

            // The restored layout creates its own instances, so they are found here and wired as
            // the menu handlers would have wired them, including storing the views in the menu
            // item Tags.
            foreach (IDockContent id in dockPan.Contents)
            {
                if (id is frmToolbar) frmTool = id as frmToolbar;
                else if (id is frmErgebnisse) res = id as frmErgebnisse;
                else if (id is frmPersonGefallen)
                {
                    pers = id as frmPersonGefallen;
                    this.miAnsichtPerson.Tag = pers;
                    pers.VisibleChanged += new EventHandler(DockContent_VisibleChanged);
                    pers.FormClosed += new FormClosedEventHandler(frmPersonGefallen_FormClosed);
                    // Called directly because the restored view is already visible and no
                    // VisibleChanged event will come to set the check mark.
                    DockContent_VisibleChanged(pers, new EventArgs()); // gleich das richtige Häkchen setzen
                }
                else if (id is frmGefallen)
                {
                    geds = id as frmGefallen;
                    this.miAnsichtGefallen.Tag = geds;
                    geds.VisibleChanged += new EventHandler(DockContent_VisibleChanged);
                    geds.FormClosed += new FormClosedEventHandler(frmGefallen_FormClosed);
                    DockContent_VisibleChanged(geds, new EventArgs());
                }
                else if (id is frmWiedervorlage) wied = id as frmWiedervorlage;
            }
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region Kontrolle, ob alle Dockcontents erzeugt sind...
            // Without a restored toolbox a new one is docked left; it must exist before the result
            // list, which is placed in its pane.
            if (frmTool == null)
            {
                frmTool = new frmToolbar();
                frmTool.PEvents = _PeanutsEvents;
                frmTool.Show(dockPan, DockState.DockLeft);
            }
            if (res == null)
            {
                res = new frmErgebnisse();
                res.PEvents = _PeanutsEvents;
                res.Show(frmTool.PanelPane, DockAlignment.Bottom, 0.43);
            }
            // The toolbox always gets the result list, restored or new, because the handlers read
            // the selection through frmTool.Ergebnisse.
            frmTool.Ergebnisse = res;

            if (wied == null || wied.DockState == DockState.Hidden)
            {
                // Only a shared instance that was not in the saved layout gets its events and the
                // dock panel here, and starts hidden; a restored one keeps its state.
                if (wied == null)
                {
                    frmWiedervorlage.Wiedervorlage.PEvents = _PeanutsEvents;
                    frmWiedervorlage.Wiedervorlage.DockPanel = this.dockPan;
                    frmWiedervorlage.Wiedervorlage.DockState = DockState.Hidden;
                }
            }

            // The entries are read on every start; with no entries the view is hidden even when
            // the saved layout showed it.
            frmWiedervorlage.Wiedervorlage.readData();
            if (frmWiedervorlage.Wiedervorlage.panScroll.Controls.Count == 0)
            {
                frmWiedervorlage.Wiedervorlage.Hide();
            }
            #endregion

            Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
            #region erstes angedocktes DockContent aktivieren/fokusieren
            // Activates the first person, Gefallen or Wiedervorlage view that is docked, not
            // floating and not hidden; the toolbox and result list are skipped.
            foreach (IDockContent id in dockPan.Contents)
            {
                if (id.DockHandler.DockState != DockState.Unknown &&
                    id.DockHandler.DockState != DockState.Hidden &&
                    id.DockHandler.DockState != DockState.Float)
                {
                    if (id is frmPersonGefallen ||
                        id is frmGefallen ||
                        id is frmWiedervorlage)
                    {
                        id.DockHandler.Activate();
                        break;
                    }
                }
            }
            #endregion

            #region Splash soll noch ein wenig anbleiben, bevor die Demoform erscheint
            // The splash screen stays up for about time seconds: the limit is 2 * 1000 / 30 + 1 =
            // 67, so the loop runs 66 times with a 30 ms pause, about 1.98 s, and the bar advances
            // once per pause.
            int time = 2;
            int step = 30;
            for (int i = 1, l = (time * 1000 / step) + 1; i < l; i++)
            {
                Program.Splash.setProgressbar(Program.Splash.ProgressValue + 1, 90);
                try
                {
                    System.Threading.Thread.Sleep(step);
                }
                catch (Exception) { }
            }
            if (!Program.Lizenz.isWorking) // Demoform anzeigen
            {
                Version v = typeof(Program).Assembly.GetName().Version;
                frmKaufen g = new frmKaufen(v.Major + "." + v.Minor + "." + v.Build);
                // Pending window messages are processed before the modal purchase dialog opens
                // over the splash screen.
                Application.DoEvents();
                g.ShowDialog(Program.Splash);
            }
            #endregion

            #region Splashscreen ausblenden
            Program.Splash.Hide();
            #endregion

            #region Default-Einstellung zurücksetzen, falls nichts vorhanden war
            // Without a restored layout the default view is built; otherwise only the toolbox gets
            // the focus.
            if (FirstStart)
            {
                this.miAnsichtDefault_Click(this.miAnsichtDefault, new EventArgs());
            }
            else
            {
                frmTool.Activate();
            }
            #endregion
        }
        #endregion

        #region beim Schließen der Form wirklich schließen
        /// <summary>
        /// Runs after the form is closed: it removes the language listener registered in the
        /// constructor and stores the window position in the current user's registry.
        /// </summary>
        private void mdiPeanuts_FormClosed(object sender, FormClosedEventArgs e)
        {
            MLLanguages.removeLangChangeListener(lch);
            Positioning.Save(this, RegistryHive.CurrentUser, Program.RegKeyHome);
        }
        #endregion

        #region Buttons anzeigen lassen
        /// <summary>
        /// Mirrors a view's visibility in its menu check mark and toolbar button. The view is
        /// recognised by comparing it with the menu Tags and the shared Wiedervorlage instance.
        /// </summary>
        private void DockContent_VisibleChanged(object sender, EventArgs e)
        {
            DockContent dc = sender as DockContent;
            if (dc != null)
            {
                if (dc.Equals(this.miAnsichtPerson.Tag))
                {
                    miAnsichtPerson.Checked = dc.Visible;
                    tsbAnsichtPerson.Checked = dc.Visible;
                }
                else if (dc.Equals(this.miAnsichtGefallen.Tag))
                {
                    miAnsichtGefallen.Checked = dc.Visible;
                    tsbAnsichtGefallen.Checked = dc.Visible;
                }
                else if (dc.Equals(frmWiedervorlage.Wiedervorlage))
                {
                    miAnsichtWiedervorlagen.Checked = dc.Visible;
                    tsbAnsichtWiedervorlagen.Checked = dc.Visible;
                }
            }
        }
        #endregion

        #region Tag des Dockcontent zurücksetzen
        private void frmPersonGefallen_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The check marks are updated before the Tag is cleared, because
            // DockContent_VisibleChanged finds the view through this Tag.
            this.DockContent_VisibleChanged(sender, e);
            this.miAnsichtPerson.Tag = null;
        }

        private void frmGefallen_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.DockContent_VisibleChanged(sender, e);
            // After this the Gefallen menu handler builds a new view on its next click.
            this.miAnsichtGefallen.Tag = null;
        }
        #endregion
        #endregion
        #endregion
    }
}
