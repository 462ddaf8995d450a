using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Tps.Windows.Forms;
namespace TpsViewSyncroWeld
{
    partial class TpsViewStatus
    {
        ///----------------------------------------------------------------------------------------
        /// <summary>
        /// Required designer variable.
        /// </summary>
        ///----------------------------------------------------------------------------------------
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        ///----------------------------------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        ///----------------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TpsViewStatus));
            this.comboBox1 = new ComboBox();
            this.groupBox1 = new GroupBox();
            this.lbl_StatusText = new TpsLabel();
            this.gbProcessData = new GroupBox();
            this.lblmms_2 = new TpsLabel();
            this.lblmms_1 = new TpsLabel();
            this.lblAmp = new TpsLabel();
            this.lblVolt = new TpsLabel();
            this.lbl_m_min = new TpsLabel();
            this.lbl_WeldSpeed = new TpsLabel();
            this.lbl_RefSpeed = new TpsLabel();
            this.lbl_Current = new TpsLabel();
            this.lbl_Voltage = new TpsLabel();
            this.lbl_WirefeedSpeed = new TpsLabel();
            this.lbl_WeldSpeedValue = new TpsLabel();
            this.lbl_RefSpeedValue = new TpsLabel();
            this.lbl_CurrentValue = new TpsLabel();
            this.lbl_VoltageValue = new TpsLabel();
            this.lbl_WirefeedSpeedVlalue = new TpsLabel();
            this.gbSchedule = new GroupBox();
            this.lbl_Joule = new TpsLabel();
            this.lbl_Energie = new TpsLabel();
            this.lbl_SyncoWeldValue = new TpsLabel();
            this.lbl_ProgNo_Value = new TpsLabel();
            this.lbl_PartNoValue = new TpsLabel();
            this.lbl_GroupNoValue = new TpsLabel();
            this.lbl_SyncroWeld = new TpsLabel();
            this.lbl_ProgNo = new TpsLabel();
            this.lbl_PartNo = new TpsLabel();
            this.lbl_GroupNo = new TpsLabel();
            this.gbSignals = new GroupBox();
            this.led_SyncroWeldActive = new Led();
            this.led_ProcessActive = new Led();
            this.led_WireStickErr = new Led();
            this.led_Alarm = new Led();
            this.led_TouchSense = new Led();
            this.led_Automatic = new Led();
            this.led_CommOK = new Led();
            this.led_WelderReady = new Led();
            this.led_ArcOK = new Led();
            this.commandBar1 = new CommandBar();
            this.mnuExit = new MenuItem();
            this.timer1 = new System.Windows.Forms.Timer();
            this.groupBox1.SuspendLayout();
            this.gbProcessData.SuspendLayout();
            this.gbSchedule.SuspendLayout();
            this.gbSignals.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            //             
            this.comboBox1.Font = TpsFont.Font12b;
            this.comboBox1.Location = new System.Drawing.Point(487, 0);
            this.comboBox1.Size = new System.Drawing.Size(150, 23);
            this.comboBox1.TabIndex = 8;
            this.comboBox1.Text = "comboBox1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbl_StatusText);
            this.groupBox1.Font = TpsFont.Font10b;
            this.groupBox1.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
            this.groupBox1.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Grey;
            this.groupBox1.Location = new System.Drawing.Point(3, 288);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(634, 53);
            this.groupBox1.Title = "Status";
            this.groupBox1.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
            // 
            // lbl_StatusText
            // 
            this.lbl_StatusText.Font = TpsFont.Font11b;
            this.lbl_StatusText.ForeColor = System.Drawing.Color.Red;
            this.lbl_StatusText.Location = new System.Drawing.Point(3, 16);
            this.lbl_StatusText.Size = new System.Drawing.Size(626, 34);
            this.lbl_StatusText.TabIndex = 0;
            this.lbl_StatusText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_StatusText.Title = "";
            // 
            // gbProcessData
            // 
            this.gbProcessData.Controls.Add(this.lblmms_2);
            this.gbProcessData.Controls.Add(this.lblmms_1);
            this.gbProcessData.Controls.Add(this.lblAmp);
            this.gbProcessData.Controls.Add(this.lblVolt);
            this.gbProcessData.Controls.Add(this.lbl_m_min);
            this.gbProcessData.Controls.Add(this.lbl_WeldSpeed);
            this.gbProcessData.Controls.Add(this.lbl_RefSpeed);
            this.gbProcessData.Controls.Add(this.lbl_Current);
            this.gbProcessData.Controls.Add(this.lbl_Voltage);
            this.gbProcessData.Controls.Add(this.lbl_WirefeedSpeed);
            this.gbProcessData.Controls.Add(this.lbl_WeldSpeedValue);
            this.gbProcessData.Controls.Add(this.lbl_RefSpeedValue);
            this.gbProcessData.Controls.Add(this.lbl_CurrentValue);
            this.gbProcessData.Controls.Add(this.lbl_VoltageValue);
            this.gbProcessData.Controls.Add(this.lbl_WirefeedSpeedVlalue);
            this.gbProcessData.Font = TpsFont.Font10b;
            this.gbProcessData.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
            this.gbProcessData.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Grey;
            this.gbProcessData.Location = new System.Drawing.Point(291, 136);
            this.gbProcessData.Name = "gbProcessData";
            this.gbProcessData.Size = new System.Drawing.Size(346, 152);
            this.gbProcessData.Title = "Process Data";
            this.gbProcessData.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
            // 
            // lblmms_2
            // 
            this.lblmms_2.Font = TpsFont.Font10b;
            this.lblmms_2.Location = new System.Drawing.Point(269, 120);
            this.lblmms_2.Size = new System.Drawing.Size(69, 20);
            this.lblmms_2.TabIndex = 19;
            this.lblmms_2.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblmms_2.Title = "mm/s";
            // 
            // lblmms_1
            // 
            this.lblmms_1.Font = TpsFont.Font10b;
            this.lblmms_1.Location = new System.Drawing.Point(269, 95);
            this.lblmms_1.Size = new System.Drawing.Size(69, 24);
            this.lblmms_1.TabIndex = 18;
            this.lblmms_1.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblmms_1.Title = "mm/s";
            // 
            // lblAmp
            // 
            this.lblAmp.Font = TpsFont.Font10b;
            this.lblAmp.Location = new System.Drawing.Point(269, 70);
            this.lblAmp.Size = new System.Drawing.Size(59, 24);
            this.lblAmp.TabIndex = 17;
            this.lblAmp.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblAmp.Title = "Amp";
            // 
            // lblVolt
            // 
            this.lblVolt.Font = TpsFont.Font10b;
            this.lblVolt.Location = new System.Drawing.Point(269, 45);
            this.lblVolt.Size = new System.Drawing.Size(49, 24);
            this.lblVolt.TabIndex = 16;
            this.lblVolt.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblVolt.Title = "Volt";
            // 
            // lbl_m_min
            // 
            this.lbl_m_min.Font = TpsFont.Font10b;
            this.lbl_m_min.Location = new System.Drawing.Point(269, 20);
            this.lbl_m_min.Size = new System.Drawing.Size(69, 24);
            this.lbl_m_min.TabIndex = 15;
            this.lbl_m_min.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_m_min.Title = "m/min";
            // 
            // lbl_WeldSpeed
            // 
            this.lbl_WeldSpeed.Font = TpsFont.Font10b;
            this.lbl_WeldSpeed.Location = new System.Drawing.Point(25, 120);
            this.lbl_WeldSpeed.Size = new System.Drawing.Size(116, 24);
            this.lbl_WeldSpeed.TabIndex = 14;
            this.lbl_WeldSpeed.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_WeldSpeed.Title = "Weldspeed ";
            // 
            // lbl_RefSpeed
            // 
            this.lbl_RefSpeed.Font = TpsFont.Font10b;
            this.lbl_RefSpeed.Location = new System.Drawing.Point(25, 95);
            this.lbl_RefSpeed.Size = new System.Drawing.Size(151, 24);
            this.lbl_RefSpeed.TabIndex = 13;
            this.lbl_RefSpeed.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_RefSpeed.Title = "Reference Speed";
            // 
            // lbl_Current
            // 
            this.lbl_Current.Font = TpsFont.Font10b;
            this.lbl_Current.Location = new System.Drawing.Point(25, 70);
            this.lbl_Current.Size = new System.Drawing.Size(95, 24);
            this.lbl_Current.TabIndex = 12;
            this.lbl_Current.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_Current.Title = "Current ";
            // 
            // lbl_Voltage
            // 
            this.lbl_Voltage.Font = TpsFont.Font10b;
            this.lbl_Voltage.Location = new System.Drawing.Point(25, 45);
            this.lbl_Voltage.Size = new System.Drawing.Size(116, 24);
            this.lbl_Voltage.TabIndex = 11;
            this.lbl_Voltage.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_Voltage.Title = "Voltage ";
            // 
            // lbl_WirefeedSpeed
            // 
            this.lbl_WirefeedSpeed.Font = TpsFont.Font10b;
            this.lbl_WirefeedSpeed.Location = new System.Drawing.Point(25, 20);
            this.lbl_WirefeedSpeed.Size = new System.Drawing.Size(151, 24);
            this.lbl_WirefeedSpeed.TabIndex = 10;
            this.lbl_WirefeedSpeed.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_WirefeedSpeed.Title = "Wirefeed Speed";
            // 
            // lbl_WeldSpeedValue
            // 
            this.lbl_WeldSpeedValue.BackColor = System.Drawing.Color.LightGray;
            this.lbl_WeldSpeedValue.Font = TpsFont.Font10b;
            this.lbl_WeldSpeedValue.Location = new System.Drawing.Point(186, 124);
            this.lbl_WeldSpeedValue.Size = new System.Drawing.Size(66, 20);
            this.lbl_WeldSpeedValue.TabIndex = 9;
            this.lbl_WeldSpeedValue.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_WeldSpeedValue.Title = "";
            // 
            // lbl_RefSpeedValue
            // 
            this.lbl_RefSpeedValue.BackColor = System.Drawing.Color.LightGray;
            this.lbl_RefSpeedValue.Font = TpsFont.Font10b;
            this.lbl_RefSpeedValue.Location = new System.Drawing.Point(186, 98);
            this.lbl_RefSpeedValue.Size = new System.Drawing.Size(66, 20);
            this.lbl_RefSpeedValue.TabIndex = 8;
            this.lbl_RefSpeedValue.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_RefSpeedValue.Title = "";
            // 
            // lbl_CurrentValue
            // 
            this.lbl_CurrentValue.BackColor = System.Drawing.Color.LightGray;
            this.lbl_CurrentValue.Font = TpsFont.Font10b;
            this.lbl_CurrentValue.Location = new System.Drawing.Point(186, 72);
            this.lbl_CurrentValue.Size = new System.Drawing.Size(66, 20);
            this.lbl_CurrentValue.TabIndex = 7;
            this.lbl_CurrentValue.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_CurrentValue.Title = "";
            // 
            // lbl_VoltageValue
            // 
            this.lbl_VoltageValue.BackColor = System.Drawing.Color.LightGray;
            this.lbl_VoltageValue.Font = TpsFont.Font10b;
            this.lbl_VoltageValue.Location = new System.Drawing.Point(186, 46);
            this.lbl_VoltageValue.Size = new System.Drawing.Size(66, 20);
            this.lbl_VoltageValue.TabIndex = 6;
            this.lbl_VoltageValue.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_VoltageValue.Title = "";
            // 
            // lbl_WirefeedSpeedVlalue
            // 
            this.lbl_WirefeedSpeedVlalue.BackColor = System.Drawing.Color.LightGray;
            this.lbl_WirefeedSpeedVlalue.Font = TpsFont.Font10b;
            this.lbl_WirefeedSpeedVlalue.Location = new System.Drawing.Point(186, 20);
            this.lbl_WirefeedSpeedVlalue.Size = new System.Drawing.Size(66, 20);
            this.lbl_WirefeedSpeedVlalue.TabIndex = 5;
            this.lbl_WirefeedSpeedVlalue.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_WirefeedSpeedVlalue.Title = "";
            // 
            // gbSchedule
            // 
            this.gbSchedule.Controls.Add(this.lbl_Joule);
            this.gbSchedule.Controls.Add(this.lbl_Energie);
            this.gbSchedule.Controls.Add(this.lbl_SyncoWeldValue);
            this.gbSchedule.Controls.Add(this.lbl_ProgNo_Value);
            this.gbSchedule.Controls.Add(this.lbl_PartNoValue);
            this.gbSchedule.Controls.Add(this.lbl_GroupNoValue);
            this.gbSchedule.Controls.Add(this.lbl_SyncroWeld);
            this.gbSchedule.Controls.Add(this.lbl_ProgNo);
            this.gbSchedule.Controls.Add(this.lbl_PartNo);
            this.gbSchedule.Controls.Add(this.lbl_GroupNo);
            this.gbSchedule.Font = TpsFont.Font10b;
            this.gbSchedule.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
            this.gbSchedule.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Grey;
            this.gbSchedule.Location = new System.Drawing.Point(3, 136);
            this.gbSchedule.Name = "gbSchedule";
            this.gbSchedule.Size = new System.Drawing.Size(271, 152);
            this.gbSchedule.Title = "Current Schedule";
            this.gbSchedule.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
            // 
            // lbl_Joule
            // 
            this.lbl_Joule.Font = TpsFont.Font10b;
            this.lbl_Joule.Location = new System.Drawing.Point(16, 95);
            this.lbl_Joule.Size = new System.Drawing.Size(119, 24);
            this.lbl_Joule.TabIndex = 11;
            this.lbl_Joule.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_Joule.Title = "Energie J/mm";
            // 
            // lbl_Energie
            // 
            this.lbl_Energie.BackColor = System.Drawing.Color.LightGray;
            this.lbl_Energie.Font = TpsFont.Font10b;
            this.lbl_Energie.Location = new System.Drawing.Point(185, 98);
            this.lbl_Energie.Size = new System.Drawing.Size(56, 20);
            this.lbl_Energie.TabIndex = 10;
            this.lbl_Energie.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_Energie.Title = "";
            // 
            // lbl_SyncoWeldValue
            // 
            this.lbl_SyncoWeldValue.BackColor = System.Drawing.Color.LightGray;
            this.lbl_SyncoWeldValue.Font = TpsFont.Font10b;
            this.lbl_SyncoWeldValue.Location = new System.Drawing.Point(185, 124);
            this.lbl_SyncoWeldValue.Size = new System.Drawing.Size(56, 20);
            this.lbl_SyncoWeldValue.TabIndex = 7;
            this.lbl_SyncoWeldValue.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_SyncoWeldValue.Title = "";
            // 
            // lbl_ProgNo_Value
            // 
            this.lbl_ProgNo_Value.BackColor = System.Drawing.Color.LightGray;
            this.lbl_ProgNo_Value.Font = TpsFont.Font10b;
            this.lbl_ProgNo_Value.Location = new System.Drawing.Point(185, 72);
            this.lbl_ProgNo_Value.Size = new System.Drawing.Size(56, 20);
            this.lbl_ProgNo_Value.TabIndex = 6;
            this.lbl_ProgNo_Value.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_ProgNo_Value.Title = "";
            // 
            // lbl_PartNoValue
            // 
            this.lbl_PartNoValue.BackColor = System.Drawing.Color.LightGray;
            this.lbl_PartNoValue.Font = TpsFont.Font10b;
            this.lbl_PartNoValue.Location = new System.Drawing.Point(185, 46);
            this.lbl_PartNoValue.Size = new System.Drawing.Size(56, 20);
            this.lbl_PartNoValue.TabIndex = 5;
            this.lbl_PartNoValue.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_PartNoValue.Title = "";
            // 
            // lbl_GroupNoValue
            // 
            this.lbl_GroupNoValue.BackColor = System.Drawing.Color.LightGray;
            this.lbl_GroupNoValue.Font = TpsFont.Font10b;
            this.lbl_GroupNoValue.Location = new System.Drawing.Point(185, 20);
            this.lbl_GroupNoValue.Size = new System.Drawing.Size(56, 20);
            this.lbl_GroupNoValue.TabIndex = 4;
            this.lbl_GroupNoValue.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_GroupNoValue.Title = "";
            // 
            // lbl_SyncroWeld
            // 
            this.lbl_SyncroWeld.Font = TpsFont.Font10b;
            this.lbl_SyncroWeld.Location = new System.Drawing.Point(16, 120);
            this.lbl_SyncroWeld.Size = new System.Drawing.Size(100, 24);
            this.lbl_SyncroWeld.TabIndex = 3;
            this.lbl_SyncroWeld.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_SyncroWeld.Title = "SpeedRef";
            // 
            // lbl_ProgNo
            // 
            this.lbl_ProgNo.Font = TpsFont.Font10b;
            this.lbl_ProgNo.Location = new System.Drawing.Point(16, 70);
            this.lbl_ProgNo.Size = new System.Drawing.Size(100, 24);
            this.lbl_ProgNo.TabIndex = 2;
            this.lbl_ProgNo.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_ProgNo.Title = "ProgNo";
            // 
            // lbl_PartNo
            // 
            this.lbl_PartNo.Font = TpsFont.Font10b;
            this.lbl_PartNo.Location = new System.Drawing.Point(16, 45);
            this.lbl_PartNo.Size = new System.Drawing.Size(100, 24);
            this.lbl_PartNo.TabIndex = 1;
            this.lbl_PartNo.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_PartNo.Title = "PartNo";
            // 
            // lbl_GroupNo
            // 
            this.lbl_GroupNo.Font = TpsFont.Font10b;
            this.lbl_GroupNo.Location = new System.Drawing.Point(16, 20);
            this.lbl_GroupNo.Size = new System.Drawing.Size(100, 24);
            this.lbl_GroupNo.TabIndex = 0;
            this.lbl_GroupNo.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_GroupNo.Title = "GroupNo";
            // 
            // gbSignals
            // 
            this.gbSignals.Controls.Add(this.led_SyncroWeldActive);
            this.gbSignals.Controls.Add(this.led_ProcessActive);
            this.gbSignals.Controls.Add(this.led_WireStickErr);
            this.gbSignals.Controls.Add(this.led_Alarm);
            this.gbSignals.Controls.Add(this.led_TouchSense);
            this.gbSignals.Controls.Add(this.led_Automatic);
            this.gbSignals.Controls.Add(this.led_CommOK);
            this.gbSignals.Controls.Add(this.led_WelderReady);
            this.gbSignals.Controls.Add(this.led_ArcOK);
            this.gbSignals.Font = TpsFont.Font10b;
            this.gbSignals.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
            this.gbSignals.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Grey;
            this.gbSignals.Location = new System.Drawing.Point(3, 31);
            this.gbSignals.Name = "gbSignals";
            this.gbSignals.Size = new System.Drawing.Size(634, 99);
            this.gbSignals.Title = "SignalStatus";
            this.gbSignals.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
            // 
            // led_SyncroWeldActive
            // 
            this.led_SyncroWeldActive.Font = TpsFont.Font10b;
            this.led_SyncroWeldActive.IndeterminateImage = null;
            this.led_SyncroWeldActive.Location = new System.Drawing.Point(506, 18);
            this.led_SyncroWeldActive.OffImage = null;
            this.led_SyncroWeldActive.OnImage = null;
            this.led_SyncroWeldActive.Size = new System.Drawing.Size(125, 26);
            this.led_SyncroWeldActive.TabIndex = 8;
            this.led_SyncroWeldActive.Text = "SyncroWeld";
            // 
            // led_ProcessActive
            // 
            this.led_ProcessActive.Font = TpsFont.Font10b;
            this.led_ProcessActive.IndeterminateImage = null;
            this.led_ProcessActive.Location = new System.Drawing.Point(365, 18);
            this.led_ProcessActive.OffImage = null;
            this.led_ProcessActive.OnImage = null;
            this.led_ProcessActive.Size = new System.Drawing.Size(156, 26);
            this.led_ProcessActive.TabIndex = 1;
            this.led_ProcessActive.Text = "Process Active";
            // 
            // led_WireStickErr
            // 
            this.led_WireStickErr.Font = TpsFont.Font10b;
            this.led_WireStickErr.IndeterminateImage = null;
            this.led_WireStickErr.Location = new System.Drawing.Point(365, 60);
            this.led_WireStickErr.OffImage = null;
            this.led_WireStickErr.OnImage = null;
            this.led_WireStickErr.Size = new System.Drawing.Size(158, 26);
            this.led_WireStickErr.TabIndex = 7;
            this.led_WireStickErr.Text = "WireStick Err";
            // 
            // led_Alarm
            // 
            this.led_Alarm.Font = TpsFont.Font10b;
            this.led_Alarm.IndeterminateImage = null;
            this.led_Alarm.Location = new System.Drawing.Point(8, 60);
            this.led_Alarm.OffImage = null;
            this.led_Alarm.OnImage = null;
            this.led_Alarm.Size = new System.Drawing.Size(90, 26);
            this.led_Alarm.TabIndex = 6;
            this.led_Alarm.Text = "Alarm";
            // 
            // led_TouchSense
            // 
            this.led_TouchSense.Font = TpsFont.Font10b;
            this.led_TouchSense.IndeterminateImage = null;
            this.led_TouchSense.Location = new System.Drawing.Point(234, 60);
            this.led_TouchSense.OffImage = null;
            this.led_TouchSense.OnImage = null;
            this.led_TouchSense.Size = new System.Drawing.Size(158, 26);
            this.led_TouchSense.TabIndex = 5;
            this.led_TouchSense.Text = "Touch Sense";
            // 
            // led_Automatic
            // 
            this.led_Automatic.Font = TpsFont.Font10b;
            this.led_Automatic.IndeterminateImage = null;
            this.led_Automatic.Location = new System.Drawing.Point(104, 60);
            this.led_Automatic.OffImage = null;
            this.led_Automatic.OnImage = null;
            this.led_Automatic.Size = new System.Drawing.Size(124, 26);
            this.led_Automatic.TabIndex = 4;
            this.led_Automatic.Text = "Automatic";
            // 
            // led_CommOK
            // 
            this.led_CommOK.Font = TpsFont.Font10b;
            this.led_CommOK.IndeterminateImage = null;
            this.led_CommOK.Location = new System.Drawing.Point(236, 18);
            this.led_CommOK.OffImage = null;
            this.led_CommOK.OnImage = null;
            this.led_CommOK.Size = new System.Drawing.Size(123, 26);
            this.led_CommOK.TabIndex = 3;
            this.led_CommOK.Text = "Comm OK";
            // 
            // led_WelderReady
            // 
            this.led_WelderReady.Font = TpsFont.Font10b;
            this.led_WelderReady.IndeterminateImage = null;
            this.led_WelderReady.Location = new System.Drawing.Point(104, 18);
            this.led_WelderReady.OffImage = null;
            this.led_WelderReady.OnImage = null;
            this.led_WelderReady.Size = new System.Drawing.Size(158, 26);
            this.led_WelderReady.TabIndex = 2;
            this.led_WelderReady.Text = "Welder Ready";
            // 
            // led_ArcOK
            // 
            this.led_ArcOK.Font = TpsFont.Font10b;
            this.led_ArcOK.IndeterminateImage = null;
            this.led_ArcOK.Location = new System.Drawing.Point(8, 18);
            this.led_ArcOK.OffImage = null;
            this.led_ArcOK.OnImage = null;
            this.led_ArcOK.Size = new System.Drawing.Size(108, 26);
            this.led_ArcOK.TabIndex = 0;
            this.led_ArcOK.Text = "Arc OK";
            // 
            // commandBar1
            // 
            this.commandBar1.Font = TpsFont.Font12b;
            this.commandBar1.Location = new System.Drawing.Point(0, 347);
            this.commandBar1.MenuItems.Add(this.mnuExit);
            this.commandBar1.Size = new System.Drawing.Size(640, 43);
            this.commandBar1.TabIndex = 17;
            // 
            // mnuExit
            // 
            this.mnuExit.Checked = false;
            this.mnuExit.DockToRight = true;
            this.mnuExit.Enabled = true;
            this.mnuExit.Image = ((System.Drawing.Image)(resources.GetObject("mnuExit.Image")));
            this.mnuExit.ImageSelected = ((System.Drawing.Image)(resources.GetObject("mnuExit.ImageSelected")));
            this.mnuExit.Index = 0;
            this.mnuExit.Pressed = false;
            this.mnuExit.Width = 128;
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // TpsViewStatus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.commandBar1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbProcessData);
            this.Controls.Add(this.gbSchedule);
            this.Controls.Add(this.gbSignals);
            this.Controls.Add(this.comboBox1);
            this.Size = new System.Drawing.Size(640, 390);
            this.Text = "Syncroweld 0.1";
            this.Controls.SetChildIndex(this.comboBox1, 0);
            this.Controls.SetChildIndex(this.gbSignals, 0);
            this.Controls.SetChildIndex(this.gbSchedule, 0);
            this.Controls.SetChildIndex(this.gbProcessData, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.commandBar1, 0);
            this.groupBox1.ResumeLayout(false);
            this.gbProcessData.ResumeLayout(false);
            this.gbSchedule.ResumeLayout(false);
            this.gbSignals.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        //
        // GLOBALE VARIABLEN/ OBJEKTE
        //
        ///----------------------------------------------------------------------------------------
        /// System.Controller Reference
        ///----------------------------------------------------------------------------------------
        private ABB.Robotics.Controllers.Controller _controller = null;

        ///----------------------------------------------------------------------------------------
        /// Constanten
        ///----------------------------------------------------------------------------------------
        private const string _stRobot = "Robot";
        private const string _stPowerSource = "PowerSource";
        private string _stMode;

        ///----------------------------------------------------------------------------------------
        /// shared variables
        ///----------------------------------------------------------------------------------------
        private string _stTask;

        //
        // DI/GI/AI Signals
        //
        private ABB.Robotics.ControllerTools.cControllerTools _controllerTools = null;

        private DigitalSignal _diMELTENEXWelderReady = null;
        private DigitalSignal _diMELTENEXProcessActv = null;
        private DigitalSignal _diMELTENEXArcStable = null;
        private DigitalSignal _diMELTENEXTouchSense = null;
        private DigitalSignal _diMELTENEXAlarm = null;
        private DigitalSignal _diMELTENEXWireStickOn = null;
        private DigitalSignal _diMELTENEXCommunicRdy = null;
        private DigitalSignal _diMELTENEXInAuto = null;
        private DigitalSignal _diMELTENEXSyncroWeldOn = null;
        private DigitalSignal _soSyncroWeldAct = null;

        private string _stMELTENEXWelderReady = string.Empty;
        private string _stMELTENEXProcessActv = string.Empty;
        private string _stMELTENEXArcStable = string.Empty;
        private string _stMELTENEXTouchSense = string.Empty;
        private string _stMELTENEXAlarm = string.Empty;
        private string _stMELTENEXWireStickOn = string.Empty;
        private string _stMELTENEXCommunicRdy = string.Empty;
        private string _stMELTENEXInAuto = string.Empty;
        private string _stMELTENEXSyncroWeldOn = string.Empty;
        private string _stSyncroWeldAct;

        private GroupSignal _goGroupNo = null;
        private GroupSignal _goPartNo = null;
        private GroupSignal _goPrgNo = null;
        private GroupSignal _giErrorCode = null;
        private GroupSignal _goSeamNo = null;

        private string _stGroupNo = string.Empty;
        private string _stPartNo = string.Empty;
        private string _stPrgNo = string.Empty;
        private string _stErrorCode = string.Empty;
        private string _stSeamNo = string.Empty;

        private AnalogSignal _aiCurrent = null;
        private AnalogSignal _aiVoltage = null;
        private AnalogSignal _aiWirefeedSpeed = null;
        private AnalogSignal _aiReferenceSpeed = null;
        private AnalogSignal _aoWeldspeed = null;

        private string _stCurrent = string.Empty;
        private string _stVoltage = string.Empty;
        private string _stWirefeedSpeed = string.Empty;
        private string _stReferenceSpeed = string.Empty;
        private string _stWeldspeed = string.Empty;
        private string _stRefSpeedMaster;

        private bool bCreated = false;
        private bool bMELTENEXCreated = false;
        private cMELTENEX _meltenex = null;

        private ComboBox comboBox1;
        private GroupBox groupBox1;
        private TpsLabel lbl_StatusText;
        private GroupBox gbProcessData;
        private TpsLabel lblmms_2;
        private TpsLabel lblmms_1;
        private TpsLabel lblAmp;
        private TpsLabel lblVolt;
        private TpsLabel lbl_m_min;
        private TpsLabel lbl_WeldSpeed;
        private TpsLabel lbl_RefSpeed;
        private TpsLabel lbl_Current;
        private TpsLabel lbl_Voltage;
        private TpsLabel lbl_WirefeedSpeed;
        private TpsLabel lbl_WeldSpeedValue;
        private TpsLabel lbl_RefSpeedValue;
        private TpsLabel lbl_CurrentValue;
        private TpsLabel lbl_VoltageValue;
        private TpsLabel lbl_WirefeedSpeedVlalue;
        private GroupBox gbSchedule;
        private TpsLabel lbl_ProgNo_Value;
        private TpsLabel lbl_PartNoValue;
        private TpsLabel lbl_GroupNoValue;
        private TpsLabel lbl_ProgNo;
        private TpsLabel lbl_PartNo;
        private TpsLabel lbl_GroupNo;
        private GroupBox gbSignals;
        private Led led_ProcessActive;
        private Led led_WireStickErr;
        private Led led_Alarm;
        private Led led_TouchSense;
        private Led led_Automatic;
        private Led led_CommOK;
        private Led led_WelderReady;
        private Led led_ArcOK;
        private CommandBar commandBar1;
        private MenuItem mnuExit;

        private Led led_SyncroWeldActive;
        private TpsLabel lbl_SyncoWeldValue;
        private TpsLabel lbl_SyncroWeld;
        private TpsLabel lbl_Joule;
        private TpsLabel lbl_Energie;
        private System.Windows.Forms.Timer timer1;

    }
}
