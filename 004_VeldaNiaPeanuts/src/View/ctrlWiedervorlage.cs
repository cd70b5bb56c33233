/*
 * Shows one follow-up record, taken from the current row of a data reader, as an editable panel: a
 * description, two ratings on sliders from 0 to 40, and a follow-up interval or fixed date. Every
 * edit is written back at once through Program.Datenbank.updateWiedervorlage. After a successful
 * write the control raises GefallenDataChanged, and every other live instance reloads its own row
 * from the database. The _fireDataChanged flag is turned off while fields are filled from code, so
 * the change events those assignments raise do not start another save.
 */
namespace VeldaNia.Peanuts.View
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using static VeldaNia.ML.Languages;
    using Dotnetrix.Controls;
    using System.Windows.Forms.VisualStyles;

public partial class ctrlWiedervorlage : UserControl
{
    /// <summary>
    /// Instances are stacked by Index: with the designer height of 191, index 2 gets Top = 192 * 2
    /// = 384. The handler delegate is kept in a field so btnClose_Click can unsubscribe the same
    /// instance.
    /// </summary>
    public ctrlWiedervorlage(OleDbDataReader reader, int width, int Index)
    {
        InitializeComponent();

        Enabled = Program.Lizenz.isWorking;

        // Cleared so the label's own text does not show under the name and title drawn in
        // lblGefallen_Paint.
        lblGefallen.Text = "";
        Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;

        Width = width;
        Top = (Height + 1) * Index;

        this._GefallenDataChangedHandler = this.GefallenDataChangedHandler;
        frmWiedervorlage.Wiedervorlage.PEvents.GefallenDataChangedEvent += this._GefallenDataChangedHandler;
        // Called once directly so the captions are set before any language change arrives.
        this.LangChanged(null, null, Program.Sprache);
        this.lch = new LangChangeHandler(this.LangChanged);
        VeldaNia.ML.Languages.MLLanguages.addLangChangeListener(this.lch);

        this.pic00.BackgroundImage = ToolbarImage.getImage(ToolbarImage.Smilies.bad);
        this.pic01.BackgroundImage = ToolbarImage.getImage(ToolbarImage.Smilies.neutral);
        this.pic02.BackgroundImage = ToolbarImage.getImage(ToolbarImage.Smilies.good);
        this.pic03.BackgroundImage = ToolbarImage.getImage(ToolbarImage.Smilies.excelent);
        this.txtBeschreibung.Tag = null;
        this.readData(reader);
    }

    private void LangChanged(VeldaNia.ML.Languages Src, string oldLang, string newLang)
    {
        Program.Sprache = newLang;

        this.lblKompetenz.Text = Program.LangRes.getText("lblKompetenz", "frmGefallen");
        this.lblVerlaesslichkeit.Text = Program.LangRes.getText("lblVerlaesslichkeit", "frmGefallen");
        this.grpWiedervorlage.Text = Program.LangRes.getText("grpWiedervorlage", "frmGefallen");
        this.rbKeine.Text = Program.LangRes.getText("rbKeine", "frmGefallen");
        this.rbTag.Text = Program.LangRes.getText("rbTag", "frmGefallen");
        this.rbWoche.Text = Program.LangRes.getText("rbWoche", "frmGefallen");
        this.rbMonat.Text = Program.LangRes.getText("rbMonat", "frmGefallen");
        this.rbQuartal.Text = Program.LangRes.getText("rbQuartal", "frmGefallen");
        this.rbTermin.Text = Program.LangRes.getText("rbTermin", "frmGefallen");
        this.dtTermin.CustomFormat = Program.LangRes.getText("dtDatum.Format", this.Name);
        this.btnClose.Text = Program.LangRes.getText("btnClose", "frmWiedervorlage");

    }

    /// <summary>
    /// Columns are read by position: 0 id, 2 title, 3 description (may be NULL), 4 and 5 ratings, 7
    /// date, 8 person id, 9 name. Errors are swallowed, so fields read before a failure keep their
    /// new values. The finally block turns change handling back on in every case.
    /// </summary>
    private void readData(OleDbDataReader reader)
    {
        this._fireDataChanged = false;
        try
        {
            this._ID = reader.GetInt32(0);
            this._PersonenID = reader.GetInt32(8);
            this._strName = reader.GetString(9).Trim();
            this._strTitel = reader.GetString(2);
            this.txtBeschreibung.Text = reader.IsDBNull(3) ? "" : reader.GetString(3);
            this.trackKompetenz.Value = reader.GetInt32(4);
            this.trackVerlaesslichkeit.Value = reader.GetInt32(5);
            this.dtTermin.Value = reader.GetDateTime(7);
            // A loaded record is always shown as a fixed date, with Tag false so the stored date
            // is kept as it is.
            this.rbTermin.Checked = true;
            this.grpWiedervorlage.Tag = false;
        }
        catch (Exception e)
        {
        }
        finally
        {
            this._fireDataChanged = true;
        }
    }

    /// <summary>
    /// Maps the checked option to a code from 0 to 5. When grpWiedervorlage.Tag is true, meaning
    /// the user has just picked that option, the date is recomputed from today by adding 0, 1, 7,
    /// 30 or 91 days. Picking Woche on the 10th of a month, for example, stores the 17th. Otherwise
    /// the picker's current date is kept.
    /// </summary>
    internal void saveData()
    {
        String strTerm = this.dtTermin.Value.ToShortDateString();
        int Termin = 2;
        if (this.rbKeine.Checked)
        {
            Termin = 0;
            if ((bool)this.grpWiedervorlage.Tag) strTerm = DateTime.Now.ToShortDateString();
        }
        else
            if (this.rbTag.Checked)
            {
                Termin = 1;
                if ((bool)this.grpWiedervorlage.Tag) strTerm = DateTime.Now.Add(new TimeSpan(1, 0, 0, 0)).ToShortDateString();
            }
            else
                if (this.rbWoche.Checked)
                {
                    Termin = 2;
                    if ((bool)this.grpWiedervorlage.Tag) strTerm = DateTime.Now.Add(new TimeSpan(7, 0, 0, 0)).ToShortDateString();
                }
                else
                    if (this.rbMonat.Checked)
                    {
                        Termin = 3;
                        if ((bool)this.grpWiedervorlage.Tag) strTerm = DateTime.Now.Add(new TimeSpan(30, 0, 0, 0)).ToShortDateString();
                    }
                    else
                        if (this.rbQuartal.Checked)
                        {
                            Termin = 4;
                            if ((bool)this.grpWiedervorlage.Tag) strTerm = DateTime.Now.Add(new TimeSpan(91, 0, 0, 0)).ToShortDateString();
                        }
                        else
                            if (this.rbTermin.Checked)
                            {
                                Termin = 5;
                                if ((bool)this.grpWiedervorlage.Tag) strTerm = this.dtTermin.Value.ToShortDateString();
                            }
        // Reset so later saves triggered by the text box or the sliders keep the date instead of
        // recomputing it.
        this.grpWiedervorlage.Tag = false;
        // The date goes through a short date string and DateTime.Parse, both in the current
        // culture. The flag stays off while the picker is set so dtTermin_ValueChanged does not
        // call saveData again.
        this._fireDataChanged = false;
        this.dtTermin.Value = DateTime.Parse(strTerm);
        this._fireDataChanged = true;
        if (Program.Datenbank.updateWiedervorlage(this._ID,
                                               this.txtBeschreibung.Text,
                                               this.trackKompetenz.Value,
                                               this.trackVerlaesslichkeit.Value,
                                               Termin,
                                               strTerm))
        {
            // Only raised when the database update reports success.
            frmWiedervorlage.Wiedervorlage.PEvents.fireGefallenDataChanged(this, this._ID);
        }
    }

    /// <summary>
    /// Events raised by this control itself are ignored. For other events, the control reloads its
    /// own _ID rather than GefallenID. Read errors are swallowed, and the reader is closed in every
    /// case.
    /// </summary>
    private void GefallenDataChangedHandler(object Src, int GefallenID)
    {
        if (Src != this)
        {
            OleDbDataReader reader = null;
            try
            {
                reader = Program.Datenbank.getReaderAktuelleWiedervorlage(this._ID);
                if (reader.HasRows && reader.Read())
                {
                    this.readData(reader);
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                if (reader != null) reader.Close();
            }
        }
    }


    private void btnClose_Click(object sender, EventArgs e)
    {
        // Unsubscribes before the control leaves its parent, so no removed instance still reloads
        // on events.
        frmWiedervorlage.Wiedervorlage.PEvents.GefallenDataChangedEvent -= this._GefallenDataChangedHandler;
        this.Parent.Controls.Remove(this);
    }
    /// <summary>
    /// If another option is checked, checking rbTermin sets Tag true and saves through
    /// Wiedervorlage_CheckedChanged. The picker's date is then stored as code 5.
    /// </summary>
    private void dtTermin_ValueChanged(object sender, EventArgs e)
    {
        if (this._fireDataChanged)
        {
            if (this.rbTermin.Checked)
                this.saveData();
            else
                this.rbTermin.Checked = true;
        }
    }
    /// <summary>
    /// Runs the same logic when the picker is clicked, so rbTermin becomes checked even before a
    /// date is chosen.
    /// </summary>
    private void dtTermin_MouseDown(object sender, MouseEventArgs e)
    {
        this.dtTermin_ValueChanged(sender, e);
    }
    /// <summary>
    /// CheckedChanged fires for the button being unchecked and for the one being checked. Only the
    /// checked one saves, so each switch saves once.
    /// </summary>
    private void Wiedervorlage_CheckedChanged(object sender, EventArgs e)
    {
        if (this._fireDataChanged)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                this.grpWiedervorlage.Tag = true;
                this.saveData();
            }
        }
    }
    private void txtBeschreibung_TextChanged(object sender, EventArgs e)
    {
        if (this._fireDataChanged)
        {
            // Only marks the text box as changed. The write waits until focus leaves it, instead
            // of happening on each keystroke.
            this.txtBeschreibung.Tag = this;
        }
    }
    private void txtBeschreibung_Leave(object sender, EventArgs e)
    {
        if (this.txtBeschreibung.Tag != null)
        {
            this.saveData();
            this.txtBeschreibung.Tag = null;
        }
    }
    /// <summary>
    /// Every slider step is written to the database.
    /// </summary>
    private void track_ValueChanged(object sender, EventArgs e)
    {
        if (this._fireDataChanged)
        {
            this.saveData();
        }
    }
    /// <summary>
    /// Draws the name in 9 point italic underlined type. The title follows in 12 point bold, placed
    /// one line lower by the measured name height plus 1 and indented 5 pixels. The fonts and brush
    /// are created on each paint and disposed at the end.
    /// </summary>
    private void lblGefallen_Paint(object sender, PaintEventArgs e)
    {
        Font textfontName = new Font(this.lblGefallen.Font.Name, 9, FontStyle.Italic | FontStyle.Underline);
        Font textfontTitel = new Font(this.lblGefallen.Font.Name, 12, FontStyle.Bold);
        Brush br = new SolidBrush(this.lblGefallen.ForeColor);
        Rectangle clip = this.lblGefallen.ClientRectangle;
        clip.Offset(2, -3);
        int height = (int)e.Graphics.MeasureString(this._strName, textfontName).Height;
        height++;
        e.Graphics.DrawString(this._strName, textfontName, br, clip);
        clip.Offset(5, height);
        e.Graphics.DrawString(this._strTitel, textfontTitel, br, clip);
        textfontName.Dispose();
        textfontTitel.Dispose();
        br.Dispose();
    }


    /// <summary>
    /// Stays -2 until readData reads column 0.
    /// </summary>
    private int _ID = -2;
    private int _PersonenID = -1;
    private bool _fireDataChanged = true;
    private string _strName = "";
    private string _strTitel = "";
    private LangChangeHandler lch;
    private PeanutsEvents.GefallenDataChangedHandler _GefallenDataChangedHandler;
}
}
