/*
 * Edits ten numeric parameters stored as ParamName/ParamValue rows of the "row" table in
 * XML\TemperatureRiseSlope.xml under the application startup folder. On Load the file is read and
 * each value is copied into its text box. On Save every box is parsed, the file is read again, the
 * matching rows are overwritten and the whole file is written back before the dialog returns OK.
 * The two handlers share no fields, only the file path, so Save writes whatever the boxes hold at
 * that moment. Parameters absent from the file get defaults on Load but are never created on Save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Common
{
    public class TRCConfig : Form
    {
        private Button btnCancel;
        private Button btnSave;
        private Label label1;
        private TextBox txtRotatingSpeed01;
        private Label label2;
        private TextBox txtTemperatureRiseTime01;
        private Label label3;
        private TextBox txtRotatingSpeed02;
        private Label label4;
        private TextBox txtTemperatureRiseTime02;
        private Label label5;
        private TextBox txtIntervals;
        private Label label6;
        private TextBox txtConversionFactor;
        private Label label7;
        private TextBox txtOutputGain;
        private Label label8;
        private TextBox txtRotateSpeedChangeRange;
        private Label label9;
        private TextBox txtTemperatureTolerance;
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components = null;
        private Label label10;
        private TextBox txtMaxRotatingSpeed;

        public TRCConfig()
        {
            // Creates and places the controls and wires btnSave's Click and the form's Load event,
            // so it has to run before either handler can touch a text box.
            this.InitializeComponent();
        }

        #region 保存

        /// <summary>
        /// Validates all ten boxes in a fixed order and stops at the first bad one. It shows a
        /// message naming the field, focuses the box, selects its text and returns, leaving the
        /// file untouched. Input is trimmed and parsed with decimal.TryParse under the current
        /// culture, so " 12.5 " passes while "12a" or an empty box fails. Nothing is written unless
        /// every box parses.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                decimal RotatingSpeed01 = 0;
                decimal RotatingSpeed02 = 0;
                decimal RiseTime01 = 0;
                decimal RiseTime02 = 0;
                decimal SamplingInterval = 0;
                decimal RotateSpeedChangeRange = 0;
                decimal ConversionFactor = 0;
                decimal OutputGain = 0;
                decimal TemperatureTolerance = 0;
                decimal MaxRotatingSpeed = 0;



                //密炼机转速1
                if (!decimal.TryParse(txtRotatingSpeed01.Text.Trim(), out RotatingSpeed01))
                {
                    MessageBox.Show("密炼机转速1，数据格式错误！");
                    txtRotatingSpeed01.Focus();
                    txtRotatingSpeed01.SelectAll();
                    return;
                }
                //密炼机转速2
                if (!decimal.TryParse(txtRotatingSpeed02.Text.Trim(), out RotatingSpeed02))
                {
                    MessageBox.Show("密炼机转速2，数据格式错误！");
                    txtRotatingSpeed02.Focus();
                    txtRotatingSpeed02.SelectAll();
                    return;
                }
                //转速1温升时间
                if (!decimal.TryParse(txtTemperatureRiseTime01.Text.Trim(), out RiseTime01))
                {
                    MessageBox.Show("转速1温升时间，数据格式错误！");
                    txtTemperatureRiseTime01.Focus();
                    txtTemperatureRiseTime01.SelectAll();
                    return;
                }
                //转速2温升时间
                if (!decimal.TryParse(txtTemperatureRiseTime02.Text.Trim(), out RiseTime02))
                {
                    MessageBox.Show("转速2温升时间，数据格式错误！");
                    txtTemperatureRiseTime02.Focus();
                    txtTemperatureRiseTime02.SelectAll();
                    return;
                }

                //取样间隔时间
                if (!decimal.TryParse(txtIntervals.Text.Trim(), out SamplingInterval))
                {
                    MessageBox.Show("取样间隔时间，数据格式错误！");
                    txtIntervals.Focus();
                    txtIntervals.SelectAll();
                    return;
                }
                //转速增量范围
                if (!decimal.TryParse(txtRotateSpeedChangeRange.Text.Trim(), out RotateSpeedChangeRange) || RotateSpeedChangeRange < 0)
                {
                    MessageBox.Show("转速增量范围，数据格式错误！");
                    txtRotateSpeedChangeRange.Focus();
                    txtRotateSpeedChangeRange.SelectAll();
                    return;
                }
                //转换系数
                if (!decimal.TryParse(txtConversionFactor.Text.Trim(), out ConversionFactor))
                {
                    MessageBox.Show("转换系数，数据格式错误！");
                    txtConversionFactor.Focus();
                    txtConversionFactor.SelectAll();
                    return;
                }
                //输出增益
                if (!decimal.TryParse(txtOutputGain.Text.Trim(), out OutputGain))
                {
                    MessageBox.Show("输出增益，数据格式错误！");
                    txtOutputGain.Focus();
                    txtOutputGain.SelectAll();
                    return;
                }

                //温度允差
                if (!decimal.TryParse(txtTemperatureTolerance.Text.Trim(), out TemperatureTolerance) || TemperatureTolerance < 0)
                {
                    MessageBox.Show("温度允差，数据格式错误！");
                    txtTemperatureTolerance.Focus();
                    txtTemperatureTolerance.SelectAll();
                    return;
                }

                if (!decimal.TryParse(this.txtMaxRotatingSpeed.Text.Trim(), out MaxRotatingSpeed) || MaxRotatingSpeed < 0)
                {
                    MessageBox.Show("最大转速，数据格式错误！");
                    txtMaxRotatingSpeed.Focus();
                    txtMaxRotatingSpeed.SelectAll();
                    return;
                }

                // The file is read again instead of reusing what Load saw, so whatever else it
                // holds stays in the DataSet and is written back with it.
                DataSet ds = new DataSet();
                string filepath = Application.StartupPath + "\\XML\\TemperatureRiseSlope.xml";
                if (File.Exists(filepath))
                {
                    ds.ReadXml(filepath);
                }

                // If the file is missing, has no "row" table or that table is empty, nothing is
                // saved. DialogResult stays unset and the dialog stays open without any message.
                if (ds.Tables.Count > 0 &&
                    ds.Tables.Contains("row") &&
                    ds.Tables["row"].Rows.Count > 0)
                {
                    // Each lookup updates only the first row whose ParamName matches. A name
                    // absent from the file is skipped silently, so that value is lost rather than
                    // added as a new row.
                    DataRow[] drs = ds.Tables["row"].Select("ParamName='RotatingSpeed1'");//第一档曲线转速
                    if (drs.Length > 0) drs[0]["ParamValue"] = RotatingSpeed01;
                    drs = ds.Tables["row"].Select("ParamName='RotatingSpeed2'");
                    if (drs.Length > 0) drs[0]["ParamValue"] = RotatingSpeed02;
                    drs = ds.Tables["row"].Select("ParamName='RiseTime1'");//第一档温升时间
                    if (drs.Length > 0) drs[0]["ParamValue"] = RiseTime01;
                    drs = ds.Tables["row"].Select("ParamName='RiseTime2'");
                    if (drs.Length > 0) drs[0]["ParamValue"] = RiseTime02;
                    drs = ds.Tables["row"].Select("ParamName='SamplingInterval'");//取样间隔时间
                    if (drs.Length > 0) drs[0]["ParamValue"] = SamplingInterval;
                    drs = ds.Tables["row"].Select("ParamName='RotateSpeedChangeRange'");//转速增量范围，取缺省值+-5
                    if (drs.Length > 0) drs[0]["ParamValue"] = RotateSpeedChangeRange;
                    drs = ds.Tables["row"].Select("ParamName='OutputGain'");//输出增益
                    if (drs.Length > 0) drs[0]["ParamValue"] = OutputGain;
                    drs = ds.Tables["row"].Select("ParamName='ConversionFactor'");//转换系数
                    if (drs.Length > 0) drs[0]["ParamValue"] = ConversionFactor;
                    drs = ds.Tables["row"].Select("ParamName='TemperatureTolerance'");//温度允差
                    if (drs.Length > 0) drs[0]["ParamValue"] = TemperatureTolerance;
                    drs = ds.Tables["row"].Select("ParamName='MaxRotatingSpeed'");//转速上限
                    if (drs.Length > 0) drs[0]["ParamValue"] = MaxRotatingSpeed;
                    // WriteXml replaces the whole file; setting DialogResult to OK then closes the
                    // dialog when it was shown modally.
                    ds.WriteXml(filepath);
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // Any read, write or conversion failure is only reported; the dialog stays open
                // with its DialogResult unchanged.
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region 初始化密炼参数配置

        /// <summary>
        /// Fills the boxes from the file each time the form loads. When the file is missing, ds
        /// stays empty, so two messages appear: the missing-file one and then the missing-data one.
        /// The boxes then keep the empty text the designer gave them.
        /// </summary>
        private void TRCConfig_Load(object sender, EventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                string filepath = Application.StartupPath + "\\XML\\TemperatureRiseSlope.xml";
                if (File.Exists(filepath))
                {
                    ds.ReadXml(filepath);
                }
                else 
                {
                    MessageBox.Show(Application.StartupPath + "\\" + "XML\\TemperatureRiseSlope.xml" + "文件不存在");
                }

                if (ds.Tables.Count > 0 &&
                    ds.Tables.Contains("row") &&
                    ds.Tables["row"].Rows.Count > 0)
                {
                    DataRow[] drs = ds.Tables["row"].Select("ParamName='RotatingSpeed1'");//第一档曲线转速
                    // A parameter missing from the file shows "0" rather than an empty box, so
                    // Save can still parse it.
                    txtRotatingSpeed01.Text = drs.Length > 0 ? drs[0]["ParamValue"].ToString() : "0";
                    drs = ds.Tables["row"].Select("ParamName='RotatingSpeed2'");
                    txtRotatingSpeed02.Text = drs.Length > 0 ? drs[0]["ParamValue"].ToString() : "0";
                    drs = ds.Tables["row"].Select("ParamName='RiseTime1'");//第一档温升时间
                    txtTemperatureRiseTime01.Text = drs.Length > 0 ? drs[0]["ParamValue"].ToString() : "0";
                    drs = ds.Tables["row"].Select("ParamName='RiseTime2'");
                    txtTemperatureRiseTime02.Text = drs.Length > 0 ? drs[0]["ParamValue"].ToString() : "0";
                    drs = ds.Tables["row"].Select("ParamName='SamplingInterval'");//取样间隔时间
                    txtIntervals.Text = drs.Length > 0 ? drs[0]["ParamValue"].ToString() : "0";
                    drs = ds.Tables["row"].Select("ParamName='RotateSpeedChangeRange'");//转速增量范围，取缺省值+-5
                    // Unlike the others, this one defaults to "5" when its row is absent.
                    txtRotateSpeedChangeRange.Text = drs.Length > 0 ? drs[0]["ParamValue"].ToString() : "5";
                    drs = ds.Tables["row"].Select("ParamName='OutputGain'");//输出增益
                    txtOutputGain.Text = drs.Length > 0 ? drs[0]["ParamValue"].ToString() : "0";
                    drs = ds.Tables["row"].Select("ParamName='ConversionFactor'");//转换系数
                    txtConversionFactor.Text = drs.Length > 0 ? drs[0]["ParamValue"].ToString() : "0";
                    drs = ds.Tables["row"].Select("ParamName='TemperatureTolerance'");//温度允差
                    txtTemperatureTolerance.Text = drs.Length > 0 ? drs[0]["ParamValue"].ToString() : "0";
                    drs = ds.Tables["row"].Select("ParamName='MaxRotatingSpeed'");//最大转速
                    txtMaxRotatingSpeed.Text = drs.Length > 0 ? drs[0]["ParamValue"].ToString() : "0";
                }
                else 
                {
                    // Reached when the file exists but has no "row" table or no rows, and also
                    // right after the missing-file message.
                    MessageBox.Show(Application.StartupPath + "\\" + "XML\\TemperatureRiseSlope.xml" + "文件缺少数据");
                }
            }
            catch (Exception ex)
            {
                // A malformed file makes ReadXml throw; its message is shown and the boxes stay as
                // they were.
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only when called with disposing true and the container
            // exists, then lets Form release the window and its controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRotatingSpeed01 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTemperatureRiseTime01 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRotatingSpeed02 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTemperatureRiseTime02 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtIntervals = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtConversionFactor = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtOutputGain = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtRotateSpeedChangeRange = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtTemperatureTolerance = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtMaxRotatingSpeed = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(349, 274);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "关闭(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(268, 274);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "密炼机转速1：";
            // 
            // txtRotatingSpeed01
            // 
            this.txtRotatingSpeed01.Location = new System.Drawing.Point(110, 27);
            this.txtRotatingSpeed01.Name = "txtRotatingSpeed01";
            this.txtRotatingSpeed01.Size = new System.Drawing.Size(100, 21);
            this.txtRotatingSpeed01.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(227, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "转速1温升时间：";
            // 
            // txtTemperatureRiseTime01
            // 
            this.txtTemperatureRiseTime01.Location = new System.Drawing.Point(324, 27);
            this.txtTemperatureRiseTime01.Name = "txtTemperatureRiseTime01";
            this.txtTemperatureRiseTime01.Size = new System.Drawing.Size(100, 21);
            this.txtTemperatureRiseTime01.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "密炼机转速2：";
            // 
            // txtRotatingSpeed02
            // 
            this.txtRotatingSpeed02.Location = new System.Drawing.Point(110, 82);
            this.txtRotatingSpeed02.Name = "txtRotatingSpeed02";
            this.txtRotatingSpeed02.Size = new System.Drawing.Size(100, 21);
            this.txtRotatingSpeed02.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(227, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "转速2温升时间：";
            // 
            // txtTemperatureRiseTime02
            // 
            this.txtTemperatureRiseTime02.Location = new System.Drawing.Point(324, 82);
            this.txtTemperatureRiseTime02.Name = "txtTemperatureRiseTime02";
            this.txtTemperatureRiseTime02.Size = new System.Drawing.Size(100, 21);
            this.txtTemperatureRiseTime02.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 141);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "取样间隔时间：";
            // 
            // txtIntervals
            // 
            this.txtIntervals.Location = new System.Drawing.Point(110, 137);
            this.txtIntervals.Name = "txtIntervals";
            this.txtIntervals.Size = new System.Drawing.Size(100, 21);
            this.txtIntervals.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(39, 196);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "转换系数：";
            // 
            // txtConversionFactor
            // 
            this.txtConversionFactor.Location = new System.Drawing.Point(110, 192);
            this.txtConversionFactor.Name = "txtConversionFactor";
            this.txtConversionFactor.Size = new System.Drawing.Size(100, 21);
            this.txtConversionFactor.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(257, 196);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "输出增益：";
            // 
            // txtOutputGain
            // 
            this.txtOutputGain.Location = new System.Drawing.Point(324, 192);
            this.txtOutputGain.Name = "txtOutputGain";
            this.txtOutputGain.Size = new System.Drawing.Size(100, 21);
            this.txtOutputGain.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(233, 141);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "转速增量范围：";
            // 
            // txtRotateSpeedChangeRange
            // 
            this.txtRotateSpeedChangeRange.Location = new System.Drawing.Point(324, 137);
            this.txtRotateSpeedChangeRange.Name = "txtRotateSpeedChangeRange";
            this.txtRotateSpeedChangeRange.Size = new System.Drawing.Size(100, 21);
            this.txtRotateSpeedChangeRange.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(39, 241);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "温度允差：";
            // 
            // txtTemperatureTolerance
            // 
            this.txtTemperatureTolerance.Location = new System.Drawing.Point(106, 237);
            this.txtTemperatureTolerance.Name = "txtTemperatureTolerance";
            this.txtTemperatureTolerance.Size = new System.Drawing.Size(100, 21);
            this.txtTemperatureTolerance.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(257, 245);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "最大转速：";
            // 
            // txtMaxRotatingSpeed
            // 
            this.txtMaxRotatingSpeed.Location = new System.Drawing.Point(324, 241);
            this.txtMaxRotatingSpeed.Name = "txtMaxRotatingSpeed";
            this.txtMaxRotatingSpeed.Size = new System.Drawing.Size(100, 21);
            this.txtMaxRotatingSpeed.TabIndex = 8;
            // 
            // TRCConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(470, 307);
            this.Controls.Add(this.txtRotateSpeedChangeRange);
            this.Controls.Add(this.txtMaxRotatingSpeed);
            this.Controls.Add(this.txtTemperatureTolerance);
            this.Controls.Add(this.txtOutputGain);
            this.Controls.Add(this.txtConversionFactor);
            this.Controls.Add(this.txtIntervals);
            this.Controls.Add(this.txtRotatingSpeed02);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtTemperatureRiseTime02);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtTemperatureRiseTime01);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtRotatingSpeed01);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.MinimizeBox = false;
            this.Name = "TRCConfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TRCConfig";
            this.Load += new System.EventHandler(this.TRCConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
