/*
 * Keeps the size a dockable view should take when it floats. The constructor hooks dock state
 * changes. On entering Float, a float window of exactly 300x300 is resized to the remembered size;
 * a window of any other size becomes the new remembered size, and later resizes keep updating it.
 * The size is appended to the persist string as "|width;height" and read back by
 * deserializeFloatDefaultSize.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using WeifenLuo.WinFormsUI.Docking;
using System.Text;

namespace VeldaNia.Peanuts
{
	internal class if_PeanutsView : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		private static Size _FloatHotSize = new Size(300,300);
		private PeanutsEvents _PeanutsEvents;
		private Size FloatDefaultSize = new Size(301, 301);

		private EventHandler SizeChangedHandler;

		virtual internal int deserialize(PeanutsEvents PEvents, string Data)
		{
			return 0;
		}

		#region Constructors, Serialization, Properies
		private if_PeanutsView() : base()
		{
			DockStateChanged += new EventHandler(setFloatDefaultSize);
			// Applies the check to the initial dock state, since the event fires only on later
			// changes.
			setFloatDefaultSize(this, new EventArgs());
			SetStyle(	ControlStyles.UserPaint | 
						ControlStyles.AllPaintingInWmPaint |
						ControlStyles.DoubleBuffer |
						ControlStyles.OptimizedDoubleBuffer,
						true);
			UpdateStyles();

		}
		internal if_PeanutsView(Size DefaultSize) : this()
		{
			// A requested 300x300 would look like an unsized float window, so it is ignored and
			// 301x301 stays.
			if(DefaultSize != _FloatHotSize)
			{
				FloatDefaultSize = DefaultSize;
			}
		}

		protected override string GetPersistString()
		{
			StringBuilder sb = new StringBuilder(base.GetPersistString());
			sb.Append("|");
			sb.Append(FloatDefaultSize.Width);
			sb.Append(";");
			sb.Append(FloatDefaultSize.Height);
			return sb.ToString();
		}

		internal void deserializeFloatDefaultSize(string Data)
		{
			try
			{
				string[] DsizeStr = Data.Split(';');
				// Expects "width;height", e.g. "640;480"; malformed or short input is swallowed
				// and the previous size kept.
				FloatDefaultSize = new Size(int.Parse(DsizeStr[0]),int.Parse(DsizeStr[1]));
			}
			catch(Exception)
			{}
		}

		virtual internal PeanutsEvents PEvents
		{
			get
			{
				return this._PeanutsEvents;
			}
			set
			{
				// Set-once: any second assignment throws, even with the same value.
				if (this._PeanutsEvents == null)
				{
					this._PeanutsEvents = value;
					return;
				}
				throw(new System.MemberAccessException("PEvents wurde bereits zugewiesen. Eine erneute Zuweisung ist nicht möglich"));
			}
		}
		#endregion

		private void setFloatDefaultSize(object sender, EventArgs e)
		{
			if(this.DockState == DockState.Float)
			{
				if(FloatPane.FloatWindow.Size == _FloatHotSize)
				{
					FloatPane.FloatWindow.Size = FloatDefaultSize;
				}
				else
				{
					FloatWindow_SizeChanged(sender, e);
				}
				// Subscribes only once while floating; leaving Float unsubscribes and clears the
				// field, so the next float window gets its own subscription.
				if(SizeChangedHandler == null)
				{
					SizeChangedHandler = new EventHandler(FloatWindow_SizeChanged);
					FloatPane.FloatWindow.SizeChanged += SizeChangedHandler;
				}
			}
			else
			{
				// FloatPane may already be gone when leaving Float, so the unsubscribe is guarded.
				if(SizeChangedHandler != null && FloatPane != null && FloatPane.FloatWindow != null)
				{
					FloatPane.FloatWindow.SizeChanged -= SizeChangedHandler;
				}
				SizeChangedHandler = null;
			}
		}
		private void FloatWindow_SizeChanged(object sender, EventArgs e)
		{
			FloatDefaultSize = FloatPane.FloatWindow.Size;
		}

	}
}
