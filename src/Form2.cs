/*
 * Shows the results of a date conversion in a fixed-size window with two labels, copying their
 * text from the static Form1.yangli and Form1.yinli strings while the form is being built. Both
 * fields must already hold the results before a Form2 is created, because later changes to them do
 * not reach the labels.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DeviceApplication14
{
    /// <summary>
    /// 显示农历阳历日期转换结果的窗体
    /// </summary>
    public class Form2 : Form
    {
        #region 声明Form中控件
        /// <summary>
        /// 声明Lable控件，显示阳历日期的结果字符串
        /// </summary>
        private Label label1;

        /// <summary>
        /// 声明Lable控件，显示农历日期的结果字符串
        /// </summary>
        private Label label2;

        /// <summary>
        /// 设计器所需的组件容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 构造函数和其他方法
        /// <summary>
        /// 调用其他方法
        /// </summary>
        public Form2()
        {
            // The two result strings are read here, once, so the labels show whatever the fields
            // held at construction.
            InitializeComponent();
        }

        /// <summary>
        /// 释放所使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs whether or not components exist, so the form's own window and
            // child labels are always released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器生成的界面布局，显示Form1.yangli和Form1.yinli
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(13, 42);
            this.label1.Name = "label1";
            this.label1.Size = new Size(215, 20);
            this.label1.Text = Form1.yangli;
            // 
            // label2
            // 
            this.label2.Location = new Point(13, 82);
            this.label2.Name = "label2";
            this.label2.Size = new Size(215, 20);
            this.label2.Text = Form1.yinli;
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "Form2";
            this.Text = "转换结果";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
