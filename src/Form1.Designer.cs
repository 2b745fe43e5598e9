using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Application
{
	[DesignerGenerated]
	public partial class Form1 : Form
	{
		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		// NOTE: The following method is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.
		// Do not modify it using the code editor.
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			Button1 = new Button();
			Button2 = new Button();
			Button3 = new Button();
			Label1 = new Label();
			SuspendLayout();
			// 
			// Button1
			// 
			resources.ApplyResources(Button1, "Button1");
			Button1.Name = "Button1";
			Button1.TabStop = false;
			Button1.UseVisualStyleBackColor = true;
			// 
			// Button2
			// 
			resources.ApplyResources(Button2, "Button2");
			Button2.Name = "Button2";
			Button2.TabStop = false;
			Button2.UseVisualStyleBackColor = true;
			// 
			// Button3
			// 
			resources.ApplyResources(Button3, "Button3");
			Button3.Name = "Button3";
			Button3.TabStop = false;
			Button3.UseVisualStyleBackColor = true;
			// 
			// Label1
			// 
			resources.ApplyResources(Label1, "Label1");
			Label1.Name = "Label1";
			// 
			// Form1
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			ControlBox = false;
			Controls.Add(Label1);
			Controls.Add(Button3);
			Controls.Add(Button2);
			Controls.Add(Button1);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "Form1";
			Opacity = 0.9d;
			ResumeLayout(false);
			PerformLayout();
		}

		internal virtual Button Button1
		{
			[DebuggerNonUserCode]
			get
			{
				return _Button1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode]
			set
			{
				EventHandler handler = Button1_Click;
				if (_Button1 != null)
				{
					_Button1.Click -= handler;
				}

				_Button1 = value;
				if (_Button1 != null)
				{
					_Button1.Click += handler;
				}
			}
		}

		internal virtual Button Button2
		{
			[DebuggerNonUserCode]
			get
			{
				return _Button2;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode]
			set
			{
				EventHandler handler = Button2_Click;
				if (_Button2 != null)
				{
					_Button2.Click -= handler;
				}

				_Button2 = value;
				if (_Button2 != null)
				{
					_Button2.Click += handler;
				}
			}
		}

		internal virtual Button Button3
		{
			[DebuggerNonUserCode]
			get
			{
				return _Button3;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode]
			set
			{
				EventHandler handler = Button3_Click;
				if (_Button3 != null)
				{
					_Button3.Click -= handler;
				}

				_Button3 = value;
				if (_Button3 != null)
				{
					_Button3.Click += handler;
				}
			}
		}

		internal virtual Label Label1
		{
			[DebuggerNonUserCode]
			get
			{
				return _Label1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode]
			set
			{
				_Label1 = value;
			}
		}

		[AccessedThroughProperty("Button1")]
		private Button _Button1;
		[AccessedThroughProperty("Button2")]
		private Button _Button2;
		[AccessedThroughProperty("Button3")]
		private Button _Button3;
		[AccessedThroughProperty("Label1")]
		private Label _Label1;
	}
}
