/*
 * A teach pendant desktop view that opens three child views over one shared controller connection
 * and launches a separate arc view. The constructor builds the controls, creates the Controller
 * and a cControllerTools wrapper around it, and takes the window title from that wrapper. Each
 * child button creates a fresh child view, hands it the controller by ref, and shows it over this
 * form. Activate and Deactivate use _activeView to switch the open child's signal subscription on
 * and off. Close handlers unhook, dispose and null the child, then reset _activeView to Desktop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Controllers.ConfigurationDomain;
using ABB.Robotics.Controllers.RapidDomain;


using ABB.Robotics.Tps.Taf;
using ABB.Robotics.Tps.Windows.Forms;
using ABB.Robotics.ControllerTools;


namespace TpsViewSyncroWeld
{
	/// <summary>
	/// Summary description for TpsViewSyncroWeld.
	/// </summary>
	public class TpsViewSyncroWeld : TpsForm, ITpsViewSetup, ITpsViewActivation 
	{
		private TpsLabel    _lblUser;
		private TpsLabel    _lblRWArc;
		private TpsLabel    _lblStatus;
		private TpsLabel    _lblSchedules;
		private ABB.Robotics.Tps.Windows.Forms.PictureBox  _pbMELTENEXLogo;
		private ABB.Robotics.Tps.Windows.Forms.Button      _btnUserFunctions;
		private ABB.Robotics.Tps.Windows.Forms.Button      _btnRobotWareArc;
		private ABB.Robotics.Tps.Windows.Forms.Button      _btnSchedule;
		private ABB.Robotics.Tps.Windows.Forms.Button      _btnStatus;


		private TpsViewShowWeldData       _tpsViewSchedule;
		private TpsViewStatus             _tpsViewStatus;
		private TpsViewUserFunctions      _tpsViewUserFunctions;

		private Controller _controller;
		ABB.Robotics.ControllerTools.cControllerTools _controllerTools; 
		private ITpsViewLaunchServices _iTpsSite;
		private object _cookieD;
		private bool _bCreated = false;

		/// <summary>
		/// Read by Activate and Deactivate to pick which child view's signal subscription to
		/// toggle; each close handler resets it to Desktop.
		/// </summary>
		private ActiveView _activeView;
		public System.Windows.Forms.ProgressBar progressBar1;

		public TpsViewSyncroWeld()
		{
			InitializeComponent();
			// Must run before the tools object below, which takes _controller by ref and would
			// otherwise get null.
			SetupController();

			if(_bCreated == false)
			{
				_controllerTools = new ABB.Robotics.ControllerTools.cControllerTools(ref _controller);
				_bCreated=true;
			}

			// Needs _controllerTools, so it stays after the creation block.
			this.Text = _controllerTools.ApplicationTitle;
		
			progressBar1.Visible = false;
			_activeView = ActiveView.Desktop;

		}

		protected override void Dispose( bool disposing )
		{
			// Guards against tearing down child views and the controller a second time on repeated
			// Dispose calls.
			if( !IsDisposed )
			{
				try
				{
					if( disposing )
					{
						// A child view still open when this form is disposed gets the same
						// teardown its close handler would do.
						if(_tpsViewStatus != null)
						{
							_tpsViewStatus.Deactivate_Signal_Supscription();
							_tpsViewStatus.Dispose_Signals();
							_tpsViewStatus.Dispose_Leds();
							_tpsViewStatus.Dispose_Object();
						}

						if(_tpsViewUserFunctions != null)
						{
							_tpsViewUserFunctions.Deactivate_Button_Events();
							_tpsViewUserFunctions.Deactivate_Signal_Supscription();
							_tpsViewUserFunctions.Dispose_Digital_Signals();
							_tpsViewUserFunctions.DisposeLed();
						}

						// Disposed after the child views, since they were built on this same
						// controller; nulled so later code sees it is gone.
						if(_controller != null)
						{
							_controller.Dispose();
							_controller = null;
						}
					}
				}
				finally
				{
					// In finally so the base form is disposed even if a child teardown throws.
					base.Dispose( disposing );
				}
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TpsViewSyncroWeld));
			this._lblUser = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this._lblRWArc = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this._lblStatus = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this._lblSchedules = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this._pbMELTENEXLogo = new ABB.Robotics.Tps.Windows.Forms.PictureBox();
			this._btnUserFunctions = new ABB.Robotics.Tps.Windows.Forms.Button();
			this._btnRobotWareArc = new ABB.Robotics.Tps.Windows.Forms.Button();
			this._btnSchedule = new ABB.Robotics.Tps.Windows.Forms.Button();
			this._btnStatus = new ABB.Robotics.Tps.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// _lblUser
			// 
			this._lblUser.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font13b;
			this._lblUser.Location = new System.Drawing.Point(345, 297);
			this._lblUser.Size = new System.Drawing.Size(96, 42);
			this._lblUser.TabIndex = 20;
			this._lblUser.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			this._lblUser.Title = "User Functions";
			this._lblUser.WordWrap = true;
			// 
			// _lblRWArc
			// 
			this._lblRWArc.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font13b;
			this._lblRWArc.Location = new System.Drawing.Point(483, 297);
			this._lblRWArc.Size = new System.Drawing.Size(103, 42);
			this._lblRWArc.TabIndex = 19;
			this._lblRWArc.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			this._lblRWArc.Title = "RobotWare Arc";
			this._lblRWArc.WordWrap = true;
			// 
			// _lblStatus
			// 
			this._lblStatus.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font13b;
			this._lblStatus.Location = new System.Drawing.Point(200, 297);
			this._lblStatus.Size = new System.Drawing.Size(96, 24);
			this._lblStatus.TabIndex = 18;
			this._lblStatus.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			this._lblStatus.Title = "Status";
			this._lblStatus.WordWrap = true;
			// 
			// _lblSchedules
			// 
			this._lblSchedules.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font13b;
			this._lblSchedules.Location = new System.Drawing.Point(55, 297);
			this._lblSchedules.Size = new System.Drawing.Size(96, 24);
			this._lblSchedules.TabIndex = 17;
			this._lblSchedules.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			this._lblSchedules.Title = "Schedules";
			this._lblSchedules.WordWrap = true;
			// 
			// _pbMELTENEXLogo
			// 
			this._pbMELTENEXLogo.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._pbMELTENEXLogo.Image = ((System.Drawing.Image)(resources.GetObject("_pbMELTENEXLogo.Image")));
			this._pbMELTENEXLogo.Location = new System.Drawing.Point(234, 40);
			this._pbMELTENEXLogo.Size = new System.Drawing.Size(187, 87);
			this._pbMELTENEXLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			this._pbMELTENEXLogo.TabIndex = 16;
			// 
			// _btnUserFunctions
			// 
			this._btnUserFunctions.BackColor = System.Drawing.SystemColors.Control;
			this._btnUserFunctions.BackgroundImage = null;
			this._btnUserFunctions.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._btnUserFunctions.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._btnUserFunctions.Image = ((System.Drawing.Image)(resources.GetObject("_btnUserFunctions.Image")));
			this._btnUserFunctions.Location = new System.Drawing.Point(345, 184);
			this._btnUserFunctions.Size = new System.Drawing.Size(96, 96);
			this._btnUserFunctions.TabIndex = 15;
			this._btnUserFunctions.Text = "";
			this._btnUserFunctions.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.BottomCenter;
			this._btnUserFunctions.Click += new System.EventHandler(this.btnUserFunctions_Click);
			// 
			// _btnRobotWareArc
			// 
			this._btnRobotWareArc.BackColor = System.Drawing.SystemColors.Control;
			this._btnRobotWareArc.BackgroundImage = null;
			this._btnRobotWareArc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._btnRobotWareArc.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._btnRobotWareArc.Image = ((System.Drawing.Image)(resources.GetObject("_btnRobotWareArc.Image")));
			this._btnRobotWareArc.Location = new System.Drawing.Point(490, 184);
			this._btnRobotWareArc.Size = new System.Drawing.Size(96, 96);
			this._btnRobotWareArc.TabIndex = 14;
			this._btnRobotWareArc.Text = "";
			this._btnRobotWareArc.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.BottomCenter;
			this._btnRobotWareArc.Click += new System.EventHandler(this.btnRobotWareArc_Click);
			// 
			// _btnSchedule
			// 
			this._btnSchedule.BackColor = System.Drawing.SystemColors.Control;
			this._btnSchedule.BackgroundImage = null;
			this._btnSchedule.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._btnSchedule.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._btnSchedule.Image = ((System.Drawing.Image)(resources.GetObject("_btnSchedule.Image")));
			this._btnSchedule.Location = new System.Drawing.Point(55, 184);
			this._btnSchedule.Size = new System.Drawing.Size(96, 96);
			this._btnSchedule.TabIndex = 13;
			this._btnSchedule.Text = "";
			this._btnSchedule.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.BottomCenter;
			this._btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
			// 
			// _btnStatus
			// 
			this._btnStatus.BackColor = System.Drawing.SystemColors.Control;
			this._btnStatus.BackgroundImage = null;
			this._btnStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._btnStatus.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this._btnStatus.Image = ((System.Drawing.Image)(resources.GetObject("_btnStatus.Image")));
			this._btnStatus.Location = new System.Drawing.Point(200, 184);
			this._btnStatus.Size = new System.Drawing.Size(96, 96);
			this._btnStatus.TabIndex = 12;
			this._btnStatus.Text = "";
			this._btnStatus.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.BottomCenter;
			this._btnStatus.Click += new System.EventHandler(this.btnStatus_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(200, 145);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(241, 21);
			// 
			// TpsViewSyncroWeld
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this._lblUser);
			this.Controls.Add(this._lblRWArc);
			this.Controls.Add(this._lblStatus);
			this.Controls.Add(this._lblSchedules);
			this.Controls.Add(this._pbMELTENEXLogo);
			this.Controls.Add(this._btnUserFunctions);
			this.Controls.Add(this._btnRobotWareArc);
			this.Controls.Add(this._btnSchedule);
			this.Controls.Add(this._btnStatus);
			this.Size = new System.Drawing.Size(640, 390);
			this.Text = "";
			this.Controls.SetChildIndex(this._btnStatus, 0);
			this.Controls.SetChildIndex(this._btnSchedule, 0);
			this.Controls.SetChildIndex(this._btnRobotWareArc, 0);
			this.Controls.SetChildIndex(this._btnUserFunctions, 0);
			this.Controls.SetChildIndex(this._pbMELTENEXLogo, 0);
			this.Controls.SetChildIndex(this._lblSchedules, 0);
			this.Controls.SetChildIndex(this._lblStatus, 0);
			this.Controls.SetChildIndex(this._lblRWArc, 0);
			this.Controls.SetChildIndex(this._lblUser, 0);
			this.Controls.SetChildIndex(this.progressBar1, 0);
			this.ResumeLayout(false);

		}

		#region ITpsViewSetup

		/// <summary>
		/// UnInstall this instance.
		/// </summary>
		void ITpsViewSetup.Uninstall() 
		{
		}

		/// <summary>
		/// Install this instance.
		/// </summary>
		bool ITpsViewSetup.Install(object sender, object data) 
		{
			// Only a sender offering launch services is accepted; otherwise Install returns false
			// and _iTpsSite stays null, which the schedule and arc buttons later use.
			if(sender is ITpsViewLaunchServices) 
			{
				_iTpsSite = sender as ITpsViewLaunchServices;
				return true;
			}
			return false;
		}

		#endregion ITpsViewSetup

		#region ITpsViewActivation

		void ITpsViewActivation.Deactivate() 
		{
			// Only the child matching _activeView is touched; the null checks cover a view that
			// was never opened.
			if((_activeView == ActiveView.StatusView) && (_tpsViewStatus != null))
			{
				_tpsViewStatus.Deactivate_Signal_Supscription();
			}

			if((_activeView == ActiveView.UserView) && (_tpsViewUserFunctions != null))
			{
				_tpsViewUserFunctions.Deactivate_Signal_Supscription();
			}
		}

		void ITpsViewActivation.Activate() 
		{
			if(_activeView == ActiveView.ScheduleView)
			{
				DoSomthing();  
			}

			if(_activeView == ActiveView.Desktop)
			{
				DoSomthing(); 
			}

			// No null check here: this relies on the close handler resetting _activeView before it
			// nulls the child.
			if(_activeView == ActiveView.UserView)
			{
				_tpsViewUserFunctions.Activate_Signal_Supscription();
			}

			if(_activeView == ActiveView.StatusView)
			{
				_tpsViewStatus.Activate_Signal_Supscription();
			}
		}
	
		#endregion ITpsViewActivation


		#region private methods

		private void SetupController()
		{

			_controller = new Controller();
		}

		private void DoSomthing()	
		{
		}	

		#endregion private methods

		private void btnSchedule_Click(object sender, System.EventArgs e)
		{
			
			// The bar runs 0 to 100 and starts at 20; it is passed by ref so the schedule view's
			// constructor can move it while it loads, and it is set to full once construction
			// returns.
			progressBar1.Visible = true;
			progressBar1.Minimum = 0;
			progressBar1.Maximum = 100;
			progressBar1.Value = 20;

			_tpsViewSchedule = new TpsViewShowWeldData(ref _controller,_iTpsSite, ref progressBar1);
			progressBar1.Value = progressBar1.Maximum; 
		
			_tpsViewSchedule.Closed += new EventHandler(tpsViewSchedule_Closed); 

			_tpsViewSchedule.ShowMe(this);
		}

		private void tpsViewSchedule_Closed(object sender, EventArgs e)
		{
			// Unhooked before Dispose so the handler holds no reference to the discarded view.
			_tpsViewSchedule.Closed -= new EventHandler(tpsViewSchedule_Closed);
			_tpsViewSchedule.Dispose();
			_tpsViewSchedule = null;
			_activeView = ActiveView.Desktop;
		}


		private void btnStatus_Click(object sender, System.EventArgs e)
		{
			_activeView = ActiveView.StatusView;

			_tpsViewStatus = new TpsViewStatus(ref _controller);  

			_tpsViewStatus.Closed += new EventHandler(_tpsViewStatus_Closed);
			_tpsViewStatus.Closing += new CancelEventHandler(_tpsViewStatus_Closing);

			_tpsViewStatus.ShowMe(this);
		}

		/// <summary>
		/// Runs while the view is still open, so the subscription stops before Closed disposes the
		/// signals.
		/// </summary>
		private void _tpsViewStatus_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_tpsViewStatus.Deactivate_Signal_Supscription();
		}
		private void _tpsViewStatus_Closed(object sender, EventArgs e)
		{
			_tpsViewStatus.Closed -= new EventHandler(_tpsViewStatus_Closed);
			_tpsViewStatus.Dispose_Signals();
			_tpsViewStatus.Dispose();
			_tpsViewStatus = null;
			_activeView = ActiveView.Desktop;
		}

		private void btnUserFunctions_Click(object sender, System.EventArgs e)
		{
			_activeView = ActiveView.UserView;

			_tpsViewUserFunctions = new TpsViewUserFunctions(ref _controller);

			
			_tpsViewUserFunctions.Closed += new EventHandler(_tpsViewUserFunctions_Closed); 
			_tpsViewUserFunctions.Closing += new CancelEventHandler(_tpsViewUserFunctions_Closing);
	
			_tpsViewUserFunctions.ShowMe(this);
			
		}

		/// <summary>
		/// Same order as the status view: unsubscribe on Closing, then dispose on Closed.
		/// </summary>
		private void _tpsViewUserFunctions_Closing(object sender, CancelEventArgs e)
		{
			_tpsViewUserFunctions.Deactivate_Signal_Supscription();
		}
		
		private void _tpsViewUserFunctions_Closed(object sender, EventArgs e)
		{
			_tpsViewUserFunctions.Closed -= new EventHandler(_tpsViewUserFunctions_Closed);
			_tpsViewUserFunctions.Deactivate_Button_Events();
			_tpsViewUserFunctions.Dispose_Digital_Signals();
			_tpsViewUserFunctions.Dispose();
			_tpsViewUserFunctions=null;
			_activeView = ActiveView.Desktop;
		}

		private void btnRobotWareArc_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Asks the host to load the arc desktop type from its assembly; a false return
				// shows a message, and the launch cookie is written to _cookieD.
				if(!_iTpsSite.LaunchView("TpsViewArc.dll", "ABB.Robotics.Processes.Arc.ArcViewDesktop", null, true, out _cookieD))
				{
					GTPUMessageBox.Show(this, null, "Could not start User application");
				}
			}					
			catch(Exception ex)
			{
				if(_cookieD != null)
				{
					_cookieD.ToString();
				}
				// Any exception from the launch is shown to the user as text rather than passed
				// on.
				GTPUMessageBox.Show(this, null, ex.ToString());
			}
		}

		/// <summary>
		/// Only compared for equality against _activeView; the numeric values are not used in the
		/// code shown.
		/// </summary>
		private enum ActiveView
		{
			Desktop = 0,
			ScheduleView = 1,
			StatusView = 2,
			UserView = 3,
		};
	}

}
