/*
 * Writes a Windows Forms control into an XML element as attributes. A property is written only
 * when it differs from a default control of the same kind, except for ClientSize. The default is
 * looked up through CtrlSupport by the control's ClassName, or it is supplied by the caller.
 * Writing runs in three layers: container, then scrollable, then plain control. Each outer layer
 * adds its own properties only when the inner layer returned true. Child controls are written
 * recursively into one shared "Ctrls" element, each by a new CtrlSerializer that receives this
 * serializer's addImageList handler.
 */
namespace VeldaNia.Serializer
{
	using System;
	using System.Xml;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using VeldaNia.Serializer.Support;
	/// <summary>
	/// Summary description for CtrlSerializer.
	/// </summary>
	public class CtrlSerializer : ComponentSerializer
	{
		/// <summary>
		/// The "Ctrls" element for nested controls, created on first use and reused afterwards so
		/// that all children land under a single element.
		/// </summary>
		private XmlNode nodCtrls=null;
		/// <summary>
		/// The object being written; the serialize methods cast it to Control, ScrollableControl or
		/// ContainerControl and skip any layer whose cast fails.
		/// </summary>
		private VeldaNia.Serializer.IACoMSerializable Serializable=null;

		/// <summary>
		/// Handler is passed on to the base class; children get this serializer's addImageList
		/// instead.
		/// </summary>
		public CtrlSerializer(XmlNode Parent,ISerializableCtrl Ctrl,addIL Handler) : base(Parent,Ctrl,Handler)
		{
			this.Serializable=Ctrl;
		}

		protected internal CtrlSerializer(XmlNode Parent,ISerializableCtrl Ctrl,string NodeName) : base(Parent,Ctrl,NodeName)
		{
			this.Serializable=Ctrl;
		}

		public XmlNode CtrlNode
		{
			get
			{
				return this.nodElement;
			}
		}

		/// <summary>
		/// Uses a fresh default control found by ClassName; if the lookup gives null, serializeCtrl
		/// writes nothing and the result is false.
		/// </summary>
		public virtual bool serializeDefaultAttribute()
		{
			return this.serializeContainerCtrl(VeldaNia.Serializer.Support.CtrlSupport.Support.getControl(Serializable.ClassName));
		}

		public virtual bool serializeDefaultAttribute(Control DefaultControl)
		{
			return this.serializeContainerCtrl(DefaultControl);
		}

		/// <summary>
		/// The result is true only when Name differs from the default's Name and its attribute was
		/// added, so a control whose Name equals the default's leaves the scrollable and container
		/// layers unwritten even though its other attributes are written.
		/// </summary>
		private bool serializeCtrl(Control defCtrl)
		{
			bool Erfolg=false;
			Control Ctrl=this.Serializable as Control;
			if(Ctrl!=null && defCtrl!=null)
			{
				// For reference-typed properties, a null value on the control means the attribute
				// is not written at all, even if the default's value is not null.
				if(Ctrl.AccessibleDefaultActionDescription!=null && !Ctrl.AccessibleDefaultActionDescription.Equals(defCtrl.AccessibleDefaultActionDescription))
				{
					this.addAttribut("AccessibleDefaultActionDescription",Ctrl.AccessibleDefaultActionDescription);
				}
				if(Ctrl.AccessibleDescription!=null && !Ctrl.AccessibleDescription.Equals(defCtrl.AccessibleDescription))
				{
					this.addAttribut("AccessibleDescription",Ctrl.AccessibleDescription);
				}
				if(Ctrl.AccessibleName!=null && !Ctrl.AccessibleName.Equals(defCtrl.AccessibleName))
				{
					this.addAttribut("AccessibleName",Ctrl.AccessibleName);
				}
				if(!Ctrl.AccessibleRole.Equals(defCtrl.AccessibleRole))
				{
					this.addAttribut("AccessibleRole",Ctrl.AccessibleRole);
				}
				if(!Ctrl.AllowDrop.Equals(defCtrl.AllowDrop))
				{
					this.addAttribut("AllowDrop",Ctrl.AllowDrop);
				}
				if(!Ctrl.Anchor.Equals(defCtrl.Anchor))
				{
					this.addAttribut("Anchor",Ctrl.Anchor);
				}
				if(!Ctrl.BackColor.Equals(defCtrl.BackColor))
				{
					this.addAttribut("BackColor",Ctrl.BackColor);
				}
				if(Ctrl.BackgroundImage!=null && !Ctrl.BackgroundImage.Equals(defCtrl.BackgroundImage))
				{
					this.addAttribut("BackgroundImage",Ctrl.BackgroundImage);
				}
				if(!Ctrl.Bounds.Equals(defCtrl.Bounds))
				{
					this.addAttribut("Bounds",Ctrl.Bounds);
				}
				if(!Ctrl.Capture.Equals(defCtrl.Capture))
				{
					this.addAttribut("Capture",Ctrl.Capture);
				}
				if(!Ctrl.CausesValidation.Equals(defCtrl.CausesValidation))
				{
					this.addAttribut("CausesValidation",Ctrl.CausesValidation);
				}
				// Written every time, without comparing it to the default.
				this.addAttribut("ClientSize",Ctrl.ClientSize);
				if(Ctrl.ContextMenu!=null && !Ctrl.ContextMenu.Equals(defCtrl.ContextMenu))
				{
					this.addAttribut("ContextMenu",Ctrl.ContextMenu);
				}
				// A hidden control is shown with layout suspended while its children are written,
				// then hidden again. ResumeLayout(false) restores layout without forcing an
				// immediate layout pass.
				bool wasHidden=!Ctrl.Visible;
				if(wasHidden)
				{
					Ctrl.SuspendLayout();
					Ctrl.Show();
				}
				this.addAttribut(Ctrl.Controls);
				if(wasHidden)
				{
					Ctrl.Hide();
					Ctrl.ResumeLayout(false);
				}
				if(Ctrl.Cursor!=null && !Ctrl.Cursor.Equals(defCtrl.Cursor))
				{
					this.addAttribut("Cursor",Ctrl.Cursor);
				}
				if(Ctrl.Dock!=defCtrl.Dock)
				{
					this.addAttribut("Dock",Ctrl.Dock);
				}
				if(Ctrl.Enabled!=defCtrl.Enabled)
				{
					this.addAttribut("Enabled",Ctrl.Enabled);
				}
				if(!Ctrl.Font.Equals(defCtrl.Font))
				{
					this.addAttribut("Font",Ctrl.Font);
				}
				if(!Ctrl.ForeColor.Equals(defCtrl.ForeColor))
				{
					this.addAttribut("ForeColor",Ctrl.ForeColor);
				}
				if(!Ctrl.ImeMode.Equals(defCtrl.ImeMode))
				{
					this.addAttribut("ImeMode",Ctrl.ImeMode);
				}
				if(Ctrl.IsAccessible!=defCtrl.IsAccessible)
				{
					this.addAttribut("IsAccessible",Ctrl.IsAccessible);
				}
				if(!Ctrl.Location.Equals(defCtrl.Location))
				{
					this.addAttribut("Location",Ctrl.Location);
				}
				// Only this assignment sets the return value, so the other attributes do not
				// affect success.
				if(Ctrl.Name!=defCtrl.Name)
				{
					Erfolg=this.addAttribut("Name",Ctrl.Name);
				}
				if(!Ctrl.RightToLeft.Equals(defCtrl.RightToLeft))
				{
					this.addAttribut("RightToLeft",Ctrl.RightToLeft);
				}
				if(!Ctrl.Size.Equals(defCtrl.Size))
				{
					this.addAttribut("Size",Ctrl.Size);
				}
				if(!Ctrl.TabIndex.Equals(defCtrl.TabIndex))
				{
					this.addAttribut("TabIndex",Ctrl.TabIndex);
				}
				if(Ctrl.TabStop!=defCtrl.TabStop)
				{
					this.addAttribut("TabStop",Ctrl.TabStop);
				}
				if(Ctrl.Text!=null && !Ctrl.Text.Equals(defCtrl.Text)) 
				{
					this.addAttribut("Text",Ctrl.Text);
				}
				if(!Ctrl.Visible.Equals(defCtrl.Visible))
				{
					this.addAttribut("Visible",Ctrl.Visible);
				}
			}
			return Erfolg;
		}

		/// <summary>
		/// Adds the scroll settings only after the plain-control layer succeeded. Both the control
		/// and the default must be ScrollableControls, otherwise only the plain layer is written.
		/// </summary>
		private bool serializeScrollableCtrl(Control DefaultControl)
		{
			bool Ok=this.serializeCtrl(DefaultControl);
			if(Ok)
			{
				ScrollableControl Ctrl=Serializable as ScrollableControl;
				if(Ctrl!=null)
				{
					ScrollableControl defCtrl=DefaultControl as ScrollableControl;
					if(defCtrl!=null)
					{
						if(!Ctrl.AutoScroll.Equals(defCtrl.AutoScroll))
						{
							this.addAttribut("AutoScroll",Ctrl.AutoScroll);
						}
						if(!Ctrl.AutoScrollMargin.Equals(defCtrl.AutoScrollMargin))
						{
							this.addAttribut("AutoScrollMargin",Ctrl.AutoScrollMargin);
						}
						if(!Ctrl.AutoScrollMinSize.Equals(defCtrl.AutoScrollMinSize))
						{
							this.addAttribut("AutoScrollMinSize",Ctrl.AutoScrollMinSize);
						}
						if(!Ctrl.AutoScrollPosition.Equals(defCtrl.AutoScrollPosition))
						{
							this.addAttribut("AutoScrollPosition",Ctrl.AutoScrollPosition);
						}
						// The two DockPadding objects are compared with Equals. When they differ,
						// the value is written through the DockPaddingEdges overload below.
						if(Ctrl.DockPadding!=null && !Ctrl.DockPadding.Equals(defCtrl.DockPadding))
						{
							this.addAttribut("DockPadding",Ctrl.DockPadding);
						}
					}
				}
			}
			return Ok;
		}

		/// <summary>
		/// Entry point of the three layers. The result is the one from the inner layers; the
		/// container step itself never changes it.
		/// </summary>
		private bool serializeContainerCtrl(Control DefaultControl)
		{
			bool Ok=this.serializeScrollableCtrl(DefaultControl);
			if(Ok)
			{
				ContainerControl Ctrl=Serializable as ContainerControl;
				if(Ctrl!=null)
				{
					ContainerControl defCtrl=DefaultControl as ContainerControl;
					if(defCtrl!=null)
					{
						// Only the active child's Name is stored, not the control itself, and only
						// when both objects are ContainerControls.
						if(Ctrl.ActiveControl!=null)
						{
							this.addAttribut("ActiveControl",Ctrl.ActiveControl.Name);
						}
					}
				}
			}
			return Ok;
		}

		private void serializeEvents(VeldaNia.Serializer.IACoMSerializable Serializable)
		{
			if(Serializable.GetType().GetInterface("VeldaNia.Serializer.ISerializableCtrl",false)!=null)
			{
				ISerializableCtrl Ctrl=(ISerializableCtrl) Serializable;
				if(Ctrl.EventManager!=null)
				{
					EventManagerSerializer esr=new EventManagerSerializer(this.nodElement,Ctrl.EventManager);
					Ctrl.EventManager.Serialize(esr);
				}
			}

		}

		/// <summary>
		/// Stores the enum as its underlying integer.
		/// </summary>
		public virtual bool addAttribut(string Name,ScrollBars Wert)
		{
			return base.addAttribut(Name,(int) Wert);
		}

		/// <summary>
		/// Packs the four edges into one string in the order Left;Top;Right;Bottom, using
		/// Konstanten.NumberFormatInfo; for example, edges 5, 0, 5 and 10 give "5;0;5;10".
		/// </summary>
		public virtual bool addAttribut(string Name,ScrollableControl.DockPaddingEdges Wert)
		{
			System.Text.StringBuilder sb=new System.Text.StringBuilder(20);
			sb.Append(Wert.Left.ToString(Konstanten.NumberFormatInfo));
			sb.Append(';');
			sb.Append(Wert.Top.ToString(Konstanten.NumberFormatInfo));
			sb.Append(';');
			sb.Append(Wert.Right.ToString(Konstanten.NumberFormatInfo));
			sb.Append(';');
			sb.Append(Wert.Bottom.ToString(Konstanten.NumberFormatInfo));
			return base.addAttribut(Name,sb.ToString());
		}

		public bool addAttribut(string Name,ContextMenu Wert)
		{
			return false;
		}
		#region IBrilaDex-Member

		/// <summary>
		/// A null collection returns false and creates nothing. An empty collection still creates
		/// the "Ctrls" element and returns true.
		/// </summary>
		public bool addAttribut(Control.ControlCollection Wert)
		{
			bool Erfolg=true;
			if(Wert!=null)
			{
				if(this.nodCtrls==null)
				{
					this.nodCtrls=this.doc.CreateElement("Ctrls");
					this.CtrlNode.AppendChild(this.nodCtrls);
				}
				foreach(Control Ctrl in Wert)
				{
					// Controls that CtrlSupport does not accept are skipped silently. Erfolg holds
					// only the result of the last child written, so an earlier failure is
					// overwritten.
					if(VeldaNia.Serializer.Support.CtrlSupport.Support.isSerializableCtrl(Ctrl.GetType()))
					{
						Erfolg=((IACoMSerializable) Ctrl).Serialize(new CtrlSerializer(this.nodCtrls,(ISerializableCtrl) Ctrl,this.addImageList));
					}
				}
			}
			else
			{
				Erfolg=false;
			}
			return Erfolg;
		}


		#endregion
	}
}
