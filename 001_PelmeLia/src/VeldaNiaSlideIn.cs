/*
 * Implements a Windows Forms container that grows to a set size when the pointer enters it or one
 * of its direct children gets focus, and shrinks back after a short delay once neither holds. Each
 * axis has its own pair of timers, one for growing and one for shrinking, and each tick moves the
 * edges by a fixed number of pixels. Property setters and parent resizes rebuild the geometry in a
 * fixed order: initializeGroesse fixes the collapsed rectangle, initializeMaxGroesse derives the
 * expanded one, and initializeIntervalle derives step sizes and timer intervals. The flags
 * elementhatdenFocus, mouseonform and Flag decide whether a leave really collapses the control.
 * rectCur records the bounds after every step, so later layout changes can be told apart from the
 * animation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using VeldaNia.Serializer;
using VeldaNia.Serializer.DataSerializer;
#pragma warning disable 1591
namespace PelmeLia
{
    /// <summary>
    /// ParentControlDesigner makes the control a container in the Windows Forms designer, so
    /// controls can be dropped onto it; each one added is then wired up by
    /// UserControl1_ControlAdded.
    /// </summary>
    [ToolboxBitmap(typeof(VeldaNiaSlideIn), "SlideIn.bmp"), DesignerAttribute("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
    public class VeldaNiaSlideIn : UserControl, ISerializableCtrl, IData
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// mingroesse is the collapsed size. maxgroesse is the requested expanded size, and only
        /// its Width and Height are used.
        /// </summary>
        private Size maxgroesse, mingroesse;
        /// <summary>
        /// Any combination of the four AnchorStyles flags may be set. Each edge named here moves
        /// outward when the control grows.
        /// </summary>
        private AnchorStyles richtung;
        private int auszeit, einzeit;
        /// <summary>
        /// Pixels moved per tick while growing: index 0 is horizontal and index 1 is vertical.
        /// </summary>
        private Int32[] ausschritt = new Int32[2];
        /// <summary>
        /// Pixels moved per tick while shrinking, with the same index layout as ausschritt.
        /// </summary>
        private Int32[] einschritt = new Int32[2];
        /// <summary>
        /// elementhatdenFocus blocks collapsing while a child holds focus. mouseonform records a
        /// real pointer entry, so losing focus does not collapse while the pointer is still over
        /// the control.
        /// </summary>
        private Boolean elementhatdenFocus = false, mouseonform = false;
        /// <summary>
        /// Absolute bounds in parent coordinates for the collapsed and the fully expanded state.
        /// The tick handlers move toward one of them and snap to it at the end.
        /// </summary>
        private Rectangle rectMinGroesse, rectMaxGroesse;
        /// <summary>
        /// Bounds as this control last set them. reInitializeGroesse compares the actual bounds
        /// against it to find moves or resizes made from outside.
        /// </summary>
        private Rectangle rectCur;
        private Timer timer_vertikal_aus, timer_horizontal_aus, timer_vertikal_ein, timer_horizontal_ein;
        private Size parentsize = new Size();
        /// <summary>
        /// The parent whose SizeChanged event is currently subscribed, kept so it can be
        /// unsubscribed when the parent changes.
        /// </summary>
        private Control altParent;
        private Timer timer_Flag = new Timer();
        /// <summary>
        /// Set by a leave and cleared by any enter. timer_Flag_Tick collapses only if it is still
        /// set when the delay runs out.
        /// </summary>
        private Boolean Flag = false;
        private ISerializableEventManager eventmanager = null;
        /// <summary>
        /// Event, welches ausgelöst wird, wenn das ausfahren gestartet wird.
        /// </summary>
        [CategoryAttribute("Action")]
        public event EventHandler Opening_Started;
        /// <summary>
        /// Event, welches immer ausgelöst wird, wenn das ausfahren ausgeführt wird.
        /// </summary>
        [CategoryAttribute("Action")]
        public event EventHandler Opening;
        /// <summary>
        /// Event, welches ausgelöst wird, wenn das ausfahren abgebrochen wird.
        /// </summary>
        [CategoryAttribute("Action")]
        public event EventHandler Opening_Canceled;
        /// <summary>
        /// Event, welches ausgelöst wird, wenn das ausfahren abgeschlossen wird.
        /// </summary>
        [CategoryAttribute("Action")]
        public event EventHandler Opening_Finished;
        /// <summary>
        /// Event, welches ausgelöst wird, wenn das einfahren gestartet wird.
        /// </summary>
        [CategoryAttribute("Action")]
        public event EventHandler Closing_Started;
        /// <summary>
        /// Event, welches immer ausgelöst wird, wenn das einfahren ausgeführt wird.
        /// </summary>
        [CategoryAttribute("Action")]
        public event EventHandler Closing;
        /// <summary>
        /// Event, welches ausgelöst wird, wenn das Einfahren abgebrochen wird.
        /// </summary>
        [CategoryAttribute("Action")]
        public event EventHandler Closing_Canceled;
        /// <summary>
        /// Event, welches ausgelöst wird, wenn das Einfahren abgeschlossen wird.
        /// </summary>
        [CategoryAttribute("Action")]
        public event EventHandler Closing_Finished;


        #region initialisation
        /// <summary>
        /// Die Groesse beim Erzeugen ist die eingefahrene Groesse.
        /// </summary>
        public VeldaNiaSlideIn()
        {
            // The timers must exist before initializeGroesse runs, because initializeIntervalle
            // writes their Interval values.
            InitializeComponent();
            this.ControlAdded += new ControlEventHandler(UserControl1_ControlAdded);
            this.ControlRemoved += new ControlEventHandler(UserControl1_ControlRemove);
            // The collapsed size is taken from base.Size at construction. mingroesse is not
            // assigned anywhere else, and the Size property below has no setter.
            mingroesse = base.Size;
            initializeGroesse();
        }

        /// <summary>
        /// All timers are created inside components, so Dispose releases them together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer_vertikal_aus = new System.Windows.Forms.Timer(this.components);
            this.timer_horizontal_aus = new System.Windows.Forms.Timer(this.components);
            this.timer_vertikal_ein = new System.Windows.Forms.Timer(this.components);
            this.timer_horizontal_ein = new System.Windows.Forms.Timer(this.components);
            this.timer_Flag = new System.Windows.Forms.Timer(this.components);
            // 
            // timer_vertikal_aus
            // 
            this.timer_vertikal_aus.Tick += new System.EventHandler(this.timer_vertikal_Tick_aus);
            // 
            // timer_horizontal_aus
            // 
            this.timer_horizontal_aus.Tick += new System.EventHandler(this.timer_horizontal_Tick_aus);
            // 
            // timer_vertikal_ein
            // 
            this.timer_vertikal_ein.Tick += new System.EventHandler(this.timer_vertikal_Tick_ein);
            // 
            // timer_horizontal_ein
            // 
            this.timer_horizontal_ein.Tick += new System.EventHandler(this.timer_horizontal_Tick_ein);
            // 
            // timer_Flag
            // 
            this.timer_Flag.Interval = 250;
            this.timer_Flag.Tick +=new System.EventHandler(timer_Flag_Tick);
            // 
            // UserControl1
            // 
            this.AllowDrop = true;
            this.Name = "VeldaNiaSlideIn";
            this.MouseEnter +=new System.EventHandler(UserControl1_MouseEnter);
            this.ParentChanged +=new System.EventHandler(Slider_ParentChanged);
            this.MouseLeave += new System.EventHandler(UserControl1_MouseLeave);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Not browsable Attributes
        /// <summary>
        /// The getter passes through, but assignments are ignored, so TabStop keeps its base value.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never), BrowsableAttribute(false)]
        public new bool TabStop {
            get { return base.TabStop; }
            set { }
        }
        #endregion
        /// <summary>
        /// Die Reaktionsteit des Slide In Steuerelementes bis zum Start der  Ein- oder Ausfahrens. Hier kann die Reaktionszeit des Steuerelementes verändert werden.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public Int32 Reaktionsverzoegerung { get => timer_Flag.Interval; set => timer_Flag.Interval = value; }
        /// <summary>
        /// This hides the base Size with a getter only, so the size can't be set through this
        /// property.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public new Size Size { get => base.Size; }
        /// <summary>
        /// Die Position des SlideIn Steuerelementes, wenn es eingefahren ist. Hier kann die Position verändert werden.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public new Point Location {
            get => base.Location;
            set {
                // Moving the control shifts both target rectangles, so they are rebuilt from the
                // new position.
                base.Location = value;
                initializeGroesse();
            }
        }
        /// <summary>
        /// Die Größe des SlideIn Steuerelemente, wenn es ausgefahren IST. Hier kann die Größe aendert werden.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public Size AusgefahrendeGroesse {
            get => maxgroesse;
            set {
                // Takes effect at once: initializeGroesse recomputes the expanded rectangle and
                // the step timing.
                maxgroesse = value;
                initializeGroesse();
            }
        }
        /// <summary>
        /// Die Richtung wohin das SlideIn Steuerelementes Ausfahren soll. Hier kann die Richtung veraendert werden.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public AnchorStyles Ausdehnungsrichtung {
            get => richtung;
            set {
                richtung = value;
                initializeGroesse();
            }
        }
        /// <summary>
        /// Die Zeit in Millisekunden, wie lange das Ausfahren dauert. Hier kann die Ausfahrzeit beeinflusst werden.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public int Ausfahrzeit {
            // The value is doubled in initializeIntervalle when both Left and Right, or both Top
            // and Bottom, are set, because each tick then grows that axis from both edges.
            get => auszeit;
            set {
                if (value < 0) {
                    throw new System.ArgumentOutOfRangeException("Der Wert darf nicht negativ sein.");
                }
                auszeit = value;
                initializeGroesse();
            } 
        }
        /// <summary>
        /// Die Zeit in Millisekunden, wie lange das Einfahren dauert. Hier kann die Einfahrzeit beeinflusst werden.
        /// </summary>
        [CategoryAttribute("Appearance")]
        public int Einfahrzeit {
            get => einzeit;
            set {
                if (value < 0) {
                    throw new System.ArgumentOutOfRangeException("Der Wert darf nicht negativ sein.");
                }
                einzeit = value;
                initializeGroesse();
            }
        }
        #endregion

        #region Accessibility & Visual Design compatibility
        /// <summary>
        /// Supplies the accessibility object defined below in place of the default one.
        /// </summary>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new VeldaNiaSlideInAccessibleObject(this);
        }
        public class VeldaNiaSlideInAccessibleObject : ControlAccessibleObject
        {
            private VeldaNiaSlideIn Ctrl;
            public VeldaNiaSlideInAccessibleObject(VeldaNiaSlideIn ctrl) : base(ctrl)
            {
                this.Ctrl = ctrl;
            }
            /// <summary>
            /// XOR toggles the Focusable bit: it is removed when the base reports it and added when
            /// it doesn't.
            /// </summary>
            public override AccessibleStates State => base.State ^ AccessibleStates.Focusable;

        }
        #endregion

        #region events
        /// <summary>
        /// Handles real pointer entries on this control and its children, and also calls with a
        /// null sender. Clearing Flag first cancels any pending collapse, even when the control is
        /// already fully open.
        /// </summary>
        private void UserControl1_MouseEnter(Object sender, EventArgs e)
        {
            Flag = false;
            // At full size there is nothing to animate, so the timers are left as they are.
            if (this.Width != rectMaxGroesse.Width || this.Height != rectMaxGroesse.Height)
            {
                Boolean Resultat = false;
                // A null sender means a call from Slider_Enter, ausfahren or a parent resize. Only
                // a real mouse event marks the pointer as over the control.
                if (sender != null)
                {
                    mouseonform = true;
                }
                // Left|Right is the horizontal axis and Top|Bottom the vertical axis. Both axes may
                // animate at once.
                if ((richtung & (AnchorStyles.Left | AnchorStyles.Right)) > 0)
                {
                    // If shrinking was in progress it is reversed: that timer is stopped and
                    // Closing_Canceled is raised. Opening_Started is raised only when no grow
                    // timer runs yet, so it fires once per opening. The horizontal branch starts
                    // its timer first, which keeps the vertical branch from raising the event
                    // again.
                    Resultat = timer_horizontal_ein.Enabled;
                    timer_horizontal_ein.Stop();
                    if (Resultat && !timer_vertikal_ein.Enabled && Closing_Canceled != null)
                        Closing_Canceled(this, null);
                    if (!timer_horizontal_aus.Enabled && !timer_vertikal_aus.Enabled && this.Opening_Started != null)
                        Opening_Started(this, null);
                    timer_horizontal_aus.Start();
                }
                if ((richtung & (AnchorStyles.Top | AnchorStyles.Bottom)) > 0)
                {
                    // The same reversal for the vertical axis. Because the horizontal grow timer
                    // may already be running, Opening_Started is skipped here in that case.
                    Resultat = timer_vertikal_ein.Enabled;
                    timer_vertikal_ein.Stop();
                    if (Resultat && Closing_Canceled != null)
                        Closing_Canceled(this, null);
                    if (!timer_horizontal_aus.Enabled && !timer_vertikal_aus.Enabled && this.Opening_Started != null)
                        Opening_Started(this, null);
                    timer_vertikal_aus.Start();
                }
            }
        }

        /// <summary>
        /// Moving the pointer from this control onto one of its children raises this MouseLeave.
        /// The child's MouseEnter, hooked in UserControl1_ControlAdded, clears Flag before the
        /// delay ends, so no collapse follows.
        /// </summary>
        private void UserControl1_MouseLeave(Object sender, EventArgs e)
        {
            if (sender != null)
            {
                mouseonform = false;
            }
            // While a child has focus the control stays open, and no delay is started.
            if (!elementhatdenFocus)
            {
                Flag = true;
                timer_Flag.Start();
            }
        }

        /// <summary>
        /// The delay is one-shot, so the timer stops itself at once. It then collapses only if no
        /// child took focus and no enter cleared Flag during the Reaktionsverzoegerung interval.
        /// </summary>
        private void timer_Flag_Tick(Object sender, EventArgs e)
        {
            timer_Flag.Stop();
            Boolean Resultat = false;
            if (!elementhatdenFocus && Flag)
            {
                if ((richtung & (AnchorStyles.Left | AnchorStyles.Right)) > 0)
                {
                    // Mirror of UserControl1_MouseEnter: a running grow timer is stopped and
                    // reported as Opening_Canceled. Closing_Started is raised only by the first
                    // shrink timer to start.
                    Resultat = timer_horizontal_aus.Enabled;
                    timer_horizontal_aus.Stop();
                    if (Resultat && !timer_vertikal_aus.Enabled && Opening_Canceled != null)
                        Opening_Canceled(this, null);

                    if (!timer_horizontal_ein.Enabled && !timer_vertikal_ein.Enabled && Closing_Started != null)
                        Closing_Started(this, null);
                    timer_horizontal_ein.Start();
                }
                if ((richtung & (AnchorStyles.Top | AnchorStyles.Bottom)) > 0)
                {
                    Resultat = timer_vertikal_aus.Enabled;
                    timer_vertikal_aus.Stop();
                    if (Resultat && Opening_Canceled != null)
                        Opening_Canceled(this, null);

                    if (!timer_horizontal_ein.Enabled && !timer_vertikal_ein.Enabled && Closing_Started != null)
                        Closing_Started(this, null);
                    timer_vertikal_ein.Start();
                }
            }
        }

        /// <summary>
        /// Only direct children are hooked. Their MouseEnter keeps the control open, and their
        /// Enter and Leave drive the focus rules.
        /// </summary>
        private void UserControl1_ControlAdded(Object sender, ControlEventArgs e)
        {

            e.Control.MouseEnter += new System.EventHandler(this.UserControl1_MouseEnter);
            e.Control.Enter += new System.EventHandler(this.Slider_Enter);
            e.Control.Leave += new System.EventHandler(this.Slider_Leave);
        }

        private void UserControl1_ControlRemove(Object sender, ControlEventArgs e)
        {
            // Removing a newly created delegate works, because delegates to the same method on the
            // same instance compare equal.
            e.Control.MouseEnter -= new System.EventHandler(this.UserControl1_MouseEnter);
            e.Control.Enter -= new System.EventHandler(this.Slider_Enter);
            e.Control.Leave -= new System.EventHandler(this.Slider_Leave);
        }

        /// <summary>
        /// A null sender expands the control without touching mouseonform, because focus is not
        /// pointer presence.
        /// </summary>
        private void Slider_Enter(Object sender, EventArgs e)
        {
            elementhatdenFocus = true;
            UserControl1_MouseEnter(null, null);
        }

        private void Slider_Leave(Object sender, EventArgs e)
        {
            elementhatdenFocus = false;
            // If the pointer still counts as over the control, losing focus alone does not
            // collapse it; the next real MouseLeave will.
            if (!mouseonform)
            {
                UserControl1_MouseLeave(null, null);
            }
        }

        /// <summary>
        /// Opening is raised on every tick, including the last one that finds nothing left to do.
        /// </summary>
        private void timer_horizontal_Tick_aus(Object sender, EventArgs e)
        {
            if (Opening != null)
                Opening(this, null);
            Boolean fertig = true;
            // Growing to the left moves Left outward and widens by the same amount, so the right
            // edge stays put. Each move is clamped to the remaining distance: with Left 30, target
            // X 0 and step 4, it moves 4 per tick, and a remaining 2 moves exactly 2.
            if ((richtung & AnchorStyles.Left) == AnchorStyles.Left && this.Left > rectMaxGroesse.X)
            {
                fertig = false;
                this.Left = this.Left - ((this.Left - rectMaxGroesse.X) < ausschritt[0] ? (this.Left - rectMaxGroesse.X) : ausschritt[0]);
                this.Width = this.Width + ((rectMaxGroesse.Width - this.Width) < ausschritt[0] ? (rectMaxGroesse.Width - this.Width) : ausschritt[0]);
            }
            // Growing to the right only widens. With Left and Right both set, each tick widens
            // twice, once in each branch, while Left moves once.
            if ((richtung & AnchorStyles.Right) == AnchorStyles.Right && this.Width < rectMaxGroesse.Width)
            {
                fertig = false;
                this.Width = this.Width + ((rectMaxGroesse.Width - this.Width) < ausschritt[0] ? (rectMaxGroesse.Width - this.Width) : ausschritt[0]);
            }
            // Finished only when neither branch had work. The bounds are then snapped to the exact
            // target, and Opening_Finished waits until the vertical grow timer has also stopped.
            if (fertig)
            {
                ((Timer)sender).Stop();
                this.Left = rectMaxGroesse.X;
                this.Width = rectMaxGroesse.Width;
                if (!timer_vertikal_aus.Enabled && Opening_Finished != null)
                    Opening_Finished(this, null);
            }
            setRectCur();
        }

        /// <summary>
        /// Reverse of timer_horizontal_Tick_aus: it moves Left back toward rectMinGroesse.X and
        /// narrows by the clamped step einschritt[0].
        /// </summary>
        private void timer_horizontal_Tick_ein(Object sender, EventArgs e)
        {
            if (Closing != null)
                Closing(this, null);
            Boolean fertig = true;
            if ((richtung & AnchorStyles.Left) == AnchorStyles.Left && this.Left < rectMinGroesse.X)
            {
                fertig = false;
                this.Left = this.Left + ((rectMinGroesse.X - this.Left) < einschritt[0] ? (rectMinGroesse.X - this.Left) : einschritt[0]);
                this.Width = this.Width - ((this.Width - rectMinGroesse.Width) < einschritt[0] ? (this.Width - rectMinGroesse.Width) : einschritt[0]);
            }
            if ((richtung & AnchorStyles.Right) == AnchorStyles.Right && this.Width > rectMinGroesse.Width)
            {
                fertig = false;
                this.Width = this.Width - ((this.Width - rectMinGroesse.Width) < einschritt[0] ? (this.Width - rectMinGroesse.Width) : einschritt[0]);
            }
            // Closing_Finished is raised by whichever axis finishes last, so it fires once even
            // when both axes shrink.
            if (fertig)
            {
                ((Timer)sender).Stop();
                this.Left = rectMinGroesse.X;
                this.Width = rectMinGroesse.Width;
                if (!timer_vertikal_ein.Enabled && Closing_Finished != null)
                    Closing_Finished(this, null);
            }
            setRectCur();
        }

        /// <summary>
        /// Vertical counterpart of the horizontal grow tick, using Top, Height and ausschritt[1].
        /// </summary>
        private void timer_vertikal_Tick_aus(Object sender, EventArgs e)
        {
            if (Opening != null)
                Opening(this, null);
            Boolean fertig = true;
            if ((richtung & AnchorStyles.Top) == AnchorStyles.Top && this.Top > rectMaxGroesse.Y)
            {
                fertig = false;
                this.Top = this.Top - ((this.Top - rectMaxGroesse.Y) < ausschritt[1] ? (this.Top - rectMaxGroesse.Y) : ausschritt[1]);
                this.Height = this.Height + ((rectMaxGroesse.Height - this.Height) < ausschritt[1] ? (rectMaxGroesse.Height - this.Height) : ausschritt[1]);
            }
            if ((richtung & AnchorStyles.Bottom) == AnchorStyles.Bottom && this.Height < rectMaxGroesse.Height)
            {
                fertig = false;
                this.Height = this.Height + ((rectMaxGroesse.Height - this.Height) < ausschritt[1] ? (rectMaxGroesse.Height - this.Height) : ausschritt[1]);
            }
            if (fertig)
            {
                ((Timer)sender).Stop();
                this.Top = rectMaxGroesse.Y;
                this.Height = rectMaxGroesse.Height;
                if (!timer_horizontal_aus.Enabled && Opening_Finished != null)
                    Opening_Finished(this, null);
            }
            setRectCur();
        }

        /// <summary>
        /// Vertical counterpart of the horizontal shrink tick, using Top, Height and einschritt[1].
        /// </summary>
        private void timer_vertikal_Tick_ein(Object sender, EventArgs e)
        {
            if (Closing != null)
                Closing(this, null);
            Boolean fertig = true;
            if ((richtung & AnchorStyles.Top) == AnchorStyles.Top && this.Top < rectMinGroesse.Y)
            {
                fertig = false;
                this.Top = this.Top + ((rectMinGroesse.Y - this.Top) < einschritt[1] ? (rectMinGroesse.Y - this.Top) : einschritt[1]);
                this.Height = this.Height - ((this.Height - rectMinGroesse.Height) < einschritt[1] ? (this.Height - rectMinGroesse.Height) : einschritt[1]);
            }
            if ((richtung & AnchorStyles.Bottom) == AnchorStyles.Bottom && this.Height > rectMinGroesse.Height)
            {
                fertig = false;
                this.Height = this.Height - ((this.Height - rectMinGroesse.Height) < einschritt[1] ? (this.Height - rectMinGroesse.Height) : einschritt[1]);
            }
            if (fertig)
            {
                ((Timer)sender).Stop();
                this.Top = rectMinGroesse.Y;
                this.Height = rectMinGroesse.Height;
                if (!timer_horizontal_ein.Enabled && Closing_Finished != null)
                    Closing_Finished(this, null);
            }
            setRectCur();
        }

        /// <summary>
        /// Called after every step, so reInitializeGroesse sees only changes the animation did not
        /// make.
        /// </summary>
        private void setRectCur()
        {
            rectCur.X = this.Left;
            rectCur.Y = this.Top;
            rectCur.Width = this.Width;
            rectCur.Height = this.Height;
        }

        #endregion

        #region methodes
        /// <summary>
        /// Faehrt das Steuerelement ein.
        /// </summary>
        public void einfahren()
        {
            // Clearing the focus flag first lets UserControl1_MouseLeave start the delay instead
            // of returning early.
            elementhatdenFocus = false;
            foreach (Control c in this.Controls)
            {
                // Only direct children that hold focus themselves are checked. Disabling and
                // re-enabling such a child makes it give up focus, so it stops holding the control
                // open.
                if (c.Focused)
                {
                    c.Enabled = false;
                    c.Enabled = true;
                }
            }
            // The pointer is treated as gone, so the later Slider_Leave won't block collapsing
            // either.
            mouseonform = false;
            UserControl1_MouseLeave(null, null);
        }
        /// <summary>
        /// Faehrt das Steuerelement aus, indem das erste enthaltene Steuerelement den Fokus erhaelt.
        /// </summary>
        public void ausfahren()
        {
            // With no children nothing happens. Otherwise focusing the first child raises its
            // Enter, and Slider_Enter then starts the expansion.
            if (this.Controls.Count > 0)
            {
                if (this.Controls[0].Focus())
                    elementhatdenFocus = true;
            }
        }
        /// <summary>
        /// initialisiert die Größen und Intervalle beim Laden des Steuerelementes.
        /// </summary>
        public void initializeGroesse()
        {
            // The collapsed rectangle keeps the current right and bottom edges. When collapsed,
            // Width equals mingroesse.Width, so X equals Left. When open to the left with Left 0
            // and Width 150 and a collapsed width of 50, X becomes 100.
            rectMinGroesse.Width = mingroesse.Width;
            rectMinGroesse.Height = mingroesse.Height;
            rectMinGroesse.X = this.Left + this.Width - rectMinGroesse.Width;
            rectMinGroesse.Y = this.Top + this.Height - rectMinGroesse.Height;
            setRectCur();
            initializeMaxGroesse();
        }
        public void reInitializeGroesse(Object sender, EventArgs e)
        {
            // The difference between actual and last recorded bounds is the change made by layout
            // after the parent resized. For example, if layout moved the control 40 px right,
            // rectMinGroesse.X shifts by 40.
            Int32 diffx = this.Left - rectCur.X;
            Int32 diffy = this.Top - rectCur.Y;
            Int32 diffwidth = this.Width - rectCur.Width;
            Int32 diffheight = this.Height - rectCur.Height;
            rectMinGroesse.X += diffx;
            rectMinGroesse.Y += diffy;
            rectMinGroesse.Width += diffwidth;
            rectMinGroesse.Height += diffheight;
            // setRectCur must run after this method, so the new bounds become the baseline for the
            // next parent resize.
            initializeMaxGroesse();
            setRectCur();

            // Restarts whichever motion fits the current focus state. A null sender leaves
            // mouseonform untouched. Without focus, the collapse still waits for the normal delay.
            if (elementhatdenFocus)
            {
                this.UserControl1_MouseEnter(null, new EventArgs());
            }
            else
            {
                this.UserControl1_MouseLeave(null, new EventArgs());
            }

        }

        /// <summary>
        /// Set all necessary sizes 
        /// </summary>
        public void initializeMaxGroesse()
        {
            // Starts as a copy of the collapsed rectangle. An axis grows only if its direction
            // flag is set and the requested size is larger, so the expanded rectangle never gets
            // smaller than the collapsed one.
            rectMaxGroesse.X = rectMinGroesse.X;
            rectMaxGroesse.Y = rectMinGroesse.Y;
            rectMaxGroesse.Width = rectMinGroesse.Width;
            rectMaxGroesse.Height = rectMinGroesse.Height;
            if (((richtung & AnchorStyles.Right) == AnchorStyles.Right) && maxgroesse.Width > rectMinGroesse.Width)
            {
                rectMaxGroesse.Width = maxgroesse.Width;
            }
            if (((this.richtung & AnchorStyles.Bottom) == AnchorStyles.Bottom) && maxgroesse.Height > rectMinGroesse.Height)
            {
                rectMaxGroesse.Height = maxgroesse.Height;
            }
            if (((richtung & AnchorStyles.Left) == AnchorStyles.Left) && maxgroesse.Width > rectMinGroesse.Width)
            {
                // This case holds only when Right already widened the rectangle, so the growth is
                // split evenly between both sides. Collapsed X 100 and width 50 with target 150
                // give X = 100 + (50 - 150) / 2 = 50.
                if (rectMaxGroesse.Width > rectMinGroesse.Width)
                {
                    rectMaxGroesse.X = rectMinGroesse.X + (rectMinGroesse.Width - maxgroesse.Width) / 2;
                }
                else
                {
                    // Growth to the left only: the right edge stays fixed. Collapsed X 100 and
                    // width 50 with target 150 give X = 100 + 50 - 150 = 0.
                    rectMaxGroesse.X = rectMinGroesse.X + rectMinGroesse.Width - maxgroesse.Width;
                }

                rectMaxGroesse.Width = maxgroesse.Width;
            }
            if (((this.richtung & AnchorStyles.Top) == AnchorStyles.Top) && maxgroesse.Height > rectMinGroesse.Height)
            {
                if (rectMaxGroesse.Height > rectMinGroesse.Height)
                {
                    // Same rule vertically: growth is split evenly when Bottom has already grown
                    // the height, otherwise the bottom edge stays fixed.
                    rectMaxGroesse.Y = rectMinGroesse.Y + (rectMinGroesse.Height - maxgroesse.Height) / 2;
                }
                else
                {
                    rectMaxGroesse.Y = rectMinGroesse.Y + rectMinGroesse.Height - maxgroesse.Height;
                }
                rectMaxGroesse.Height = maxgroesse.Height;
            }
            // The step sizes depend on the distance between the two rectangles, so they are
            // recomputed after every geometry change.
            initializeIntervalle();
        }

        /// <summary>
        /// Derives step widths and timer intervals for both axes. Index 0 is horizontal and index 1
        /// is vertical. minIntervall (10 ms) is the smallest interval accepted. The step is widened until
        /// the interval reaches it, so short times move more pixels per tick instead of ticking
        /// faster.
        /// </summary>
        private void initializeIntervalle()
        {
            int minIntervall = 10;
            int Strecke = 0;
            int zeit, zeitein;
            // Distance in pixels the width must change. It is zero or positive, because
            // initializeMaxGroesse never shrinks an axis.
            Strecke = rectMaxGroesse.Width - rectMinGroesse.Width;
            // With both edges moving, a tick widens twice, so doubling the time keeps the total
            // duration near the set value.
            if ((this.richtung & (AnchorStyles.Left | AnchorStyles.Right)) == (AnchorStyles.Left | AnchorStyles.Right))
            {
                zeit = auszeit * 2;
                zeitein = einzeit * 2;
            }
            else
            {
                zeit = auszeit;
                zeitein = einzeit;
            }
            // Example: time 300 and distance 100. Step 1 gives 100 ticks at 3 ms, step 2 gives 6
            // ms, step 3 gives 9 ms, step 4 gives 25 ticks at 12 ms, which passes. The loop always
            // ends: once the step exceeds the distance the interval equals the time, which is
            // above 10.
            if (zeit > minIntervall)
            {
                ausschritt[0] = 1;
                timer_horizontal_aus.Interval = berechneIntervall(zeit, Strecke, ausschritt[0]);
                while (timer_horizontal_aus.Interval < minIntervall)
                {
                    ausschritt[0]++;
                    timer_horizontal_aus.Interval = berechneIntervall(zeit, Strecke, ausschritt[0]);
                }
            }
            else
            {
                // A time of 10 ms or less covers the whole distance in a single tick.
                ausschritt[0] = Strecke;
                timer_horizontal_aus.Interval = minIntervall;
            }
            if (zeitein > minIntervall)
            {
                einschritt[0] = 1;
                timer_horizontal_ein.Interval = berechneIntervall(zeitein, Strecke, einschritt[0]);
                while (timer_horizontal_ein.Interval < minIntervall)
                {
                    einschritt[0]++;
                    timer_horizontal_ein.Interval = berechneIntervall(zeitein, Strecke, einschritt[0]);
                }
            }
            else
            {
                einschritt[0] = Strecke;
                timer_horizontal_ein.Interval = minIntervall;
            }
            Strecke = rectMaxGroesse.Height - rectMinGroesse.Height;
            if ((this.richtung & (AnchorStyles.Top | AnchorStyles.Bottom)) == (AnchorStyles.Top | AnchorStyles.Bottom))
            {
                zeit = auszeit * 2;
                zeitein = einzeit * 2;
            }
            else
            {
                zeit = auszeit;
                zeitein = einzeit;
            }
            if (zeit > minIntervall)
            {
                ausschritt[1] = 1;
                timer_vertikal_aus.Interval = berechneIntervall(zeit, Strecke, ausschritt[1]);
                while (timer_vertikal_aus.Interval < minIntervall)
                {
                    ausschritt[1]++;
                    timer_vertikal_aus.Interval = berechneIntervall(zeit, Strecke, ausschritt[1]);
                }
            }
            else
            {
                ausschritt[1] = Strecke;
                timer_vertikal_aus.Interval = minIntervall;
            }
            if (zeitein > minIntervall)
            {
                einschritt[1] = 1;
                timer_vertikal_ein.Interval = berechneIntervall(zeitein, Strecke, einschritt[1]);
                while (timer_vertikal_ein.Interval < minIntervall)
                {
                    einschritt[1]++;
                    timer_vertikal_ein.Interval = berechneIntervall(zeitein, Strecke, einschritt[1]);
                }
            }
            else
            {
                einschritt[1] = Strecke;
                timer_vertikal_ein.Interval = minIntervall;
            }
        }

        /// <summary>
        /// Integer division splits the time over the number of steps, with at least one step and an
        /// interval of at least 1 ms. For example, a time of 300 with distance 100 and step 4 gives
        /// 25 steps and 12 ms.
        /// </summary>
        private int berechneIntervall(int intZeit, int intStrecke, int intSchrittweite)
        {
            int intAnzahlSchritte = intStrecke / intSchrittweite;
            int intIntervall = 0;

            if (intAnzahlSchritte < 1)
            {
                intAnzahlSchritte = 1;
            }
            intIntervall = intZeit / intAnzahlSchritte;

            if (intIntervall < 1)
            {
                intIntervall = 1;
            }
            return intIntervall;
        }

        /// <summary>
        /// Without removing the handler, a former parent's resize would keep recomputing this
        /// control's geometry.
        /// </summary>
        private void Slider_ParentChanged(Object sender, EventArgs e)
        {
            // Subscribes on every parent change and unsubscribes the previous parent.
            if (altParent != null)
            {
                altParent.SizeChanged -= new EventHandler(reInitializeGroesse);
            }
            altParent = this.Parent;
            if (this.Parent != null)
            {
                this.Parent.SizeChanged += new EventHandler(reInitializeGroesse);
            }
        }
        #endregion

        #region IData
        /// <summary>
        /// Serialisiert das Objekt in den uebergebenen Serializer.
        /// </summary>
        /// <param name="Data">Der Serializer, in den serialisiert werden soll.</param>
        public virtual bool Serialize(Serializer Data) {

            // A cast that throws when Data is not a CtrlSerializer.
            CtrlSerializer serializer = (CtrlSerializer)Data;
            Boolean back = serializer.serializeDefaultAttribute();
            // Only the default attributes, Ausdehnungsrichtung and AusgefahrendeGroesse count
            // toward the result. Because of &&, once back is false those two are no longer
            // written, while the three times and Reaktionsverzoegerung are always written.
            back = back && serializer.addAttribut("Ausdehnungsrichtung", this.Ausdehnungsrichtung);
            serializer.addAttribut("Ausfahrzeit", this.Ausfahrzeit);
            back = back && serializer.addAttribut("AusgefahrendeGroesse", this.AusgefahrendeGroesse);
            serializer.addAttribut("Einfahrzeit", this.Einfahrzeit);
            serializer.addAttribut("Reaktionsverzoegerung", this.Reaktionsverzoegerung);

            return back;
        }

        /// <summary>
        /// Gibt den computerlesbaren Namen dieser Klasse zurück.
        /// </summary>
        public virtual string ClassName => "VeldaNiaSlideIn"; 
        /// <summary>
        /// Each setter rebuilds the geometry as it runs. Any exception, including a null
        /// deserializer when Data is not a CtrlDeserializer, or a negative time, makes the result
        /// false. Values already set before the failure stay applied.
        /// </summary>
        public virtual bool Deserialize(Deserializer Data) {
            Boolean back = true;
            try {
                CtrlDeserializer deserializer = Data as CtrlDeserializer;
                back = deserializer.deserializeDefaultAttribute();
                this.Ausdehnungsrichtung = deserializer.getAnchorStyles("Ausdehnungsrichtung");
                this.Ausfahrzeit = deserializer.getInt("Ausfahrzeit");
                this.AusgefahrendeGroesse = deserializer.getSize("AusgefahrendeGroesse");
                this.Einfahrzeit = deserializer.getInt("Einfahrzeit");
                this.Reaktionsverzoegerung = deserializer.getInt("Reaktionsverzoegerung");
            } catch {
                back = false;
            }
            return back;
        }

        /// <summary>
        /// Die Klassenübergreifende instanz des GenericSerializers, welche die deserialisierung ausführt
        /// </summary>
        public virtual ISerializableEventManager EventManager {
            // Only stored and returned; nothing else in this class reads it.
            get => eventmanager;
            set => eventmanager = value;
        }

        /// <summary>
        /// Get supported Data types in the hard coded way.
        /// </summary>
        public Type[] KnownDataTypes { 
            get {
                // A new empty array on each access: the control declares no data types.
                Type[] KnownDataTypes = {
                       };
                return KnownDataTypes;
            }
        }
        /// <summary>
        /// Get Data
        /// </summary>
        /// <param name="typ">Type of requested data.</param>
        /// <returns>The data or a null pointer is returned</returns>
        public Object getData(Type typ)
        {
            // Always null, whatever type is requested.
            return null;
        }
        /// <summary>
        /// Sets Data into the object.
        /// </summary>
        /// <param name="Data">The Data, that has to be set into the specific property.</param>
        /// <returns>returns true if successfull</returns>
        public Boolean setData(object Data)
        {
            // Always false; the passed data is ignored.
            return false;
        }
        #endregion

        #region not browsable attributes
        /// <summary>
        /// Re-declares Name so it appears in the designer's Behavior category; it reads and writes
        /// the base Name.
        /// </summary>
        [CategoryAttribute("Behavior"),BrowsableAttribute(true),DefaultValueAttribute(typeof(string)),EditorBrowsable(EditorBrowsableState.Always), DescriptionAttribute("Name des Steuerelementes.")]
        public new string Name { get => base.Name; set => base.Name = value; }
        #endregion
    }
}
#pragma warning restore 1591
