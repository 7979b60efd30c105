/*
 * Converts a date between the Gregorian calendar and the Chinese lunar calendar for the years 1936
 * to 2031, using a per-year table built inside CalConV. The form reads a year, month and day from
 * three text boxes, and each button calls CalConV with a mode: 0 converts solar to lunar and 1
 * converts lunar to solar. CalConV validates the input and converts it by counting days from a
 * solar January 1. It then writes both dates into public static fields and strings and calls
 * formLoad, which shows Form2 modally. GetLeap supplies a 0 or 1 leap flag, used both as an extra
 * February day and as a row selector in accDays. A negative lunar month stands for a leap month,
 * both on input and in the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DeviceApplication14
{
    /// <summary>
    /// Holds the three input boxes and both conversion directions, and publishes results through
    /// its static fields and strings.
    /// </summary>
    public class Form1 : Form
    {
        //项目中的Form类，在设计器中设计UI界面
        #region 声明Form中控件，string,int型变量
        /// <summary>
        /// 声明MainMenu控件，作为控件列表
        /// </summary>
        private MainMenu mainMenu1;

        /// <summary>
        /// 声明TextBox控件，提供用户的输入
        /// </summary>
        private TextBox txtYear;

        /// <summary>
        /// 声明TextBox控件，提供用户的输入
        /// </summary>
        private TextBox txtMonth;

        /// <summary>
        /// 声明TextBox控件，提供用户的输入
        /// </summary>
        private TextBox txtDay;

        /// <summary>
        /// 声明Lable控件，提供文本/图像的显示。
        /// </summary>
        private Label label1;

        /// <summary>
        /// 声明Lable控件，提供文本/图像的显示。
        /// </summary>
        private Label label2;

        /// <summary>
        /// 声明Lable控件，提供文本/图像的显示。
        /// </summary>
        private Label label3;

        /// <summary>
        /// 声明Button控件，执行单击时触发功能的控件。
        /// </summary>
        private Button button1;

        /// <summary>
        /// 声明Button控件，执行单击时触发功能的控件。
        /// </summary>
        private Button button2;

        /// <summary>
        /// 设计器所需的组件容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;
       
        /// <summary>
        /// 声明接受阳历年份的静态变量
        /// </summary>
        static public int solarYear;
        /// <summary>
        /// 声明接受阳历月份的静态变量
        /// </summary>
        static public int solarMonth;
        /// <summary>
        /// 声明接受阳历日期的静态变量
        /// </summary>
        static public int solarDate;
        /// <summary>
        /// 声明接受阴历年份的静态变量
        /// </summary>
        static public int lunarYear;
        /// <summary>
        /// 声明接受阴历月份的静态变量
        /// </summary>
        static public int lunarMonth;
        /// <summary>
        /// 声明接受阴历日期的静态变量
        /// </summary>
        static public int lunarDate;
        //为文本框设置正则表达式验证
        /// <summary>
        /// 声明要求输入文本框中只能输入数字的正则表达式
        /// </summary>
        string pattern = "^[0-9]*$";
        #endregion

        #region 阳历阴历时间的设置 
        //年月日文本框的输入限制
        /// <summary>
        /// 初始默认显示1936年为起始年份
        /// </summary>
        int FIRSTYEAR = 1936;
        /// <summary>
        /// 初始默认显示2031年为截止年份
        /// </summary>
        int LASTYEAR = 2031;
        //定义静态变量结果字符串
        /// <summary>
        /// 初始值为空的结果字符串，接收获得的阳历的字符串
        /// </summary>
        public static string yangli = "";
        /// <summary>
        /// 初始值为空的输出字符串，接收获得的阴历的字符串
        /// </summary>
        public static string yinli = "";
        #endregion

        #region 构造函数和其他方法
        /// <summary>
        /// 调用其他方法
        /// </summary>
        public Form1()
        {
            // Builds the controls, fills the boxes with the default text 1987, 10 and 27, and
            // attaches the click and text-changed handlers. It must run before any handler, since
            // every handler reads the text boxes.
            InitializeComponent();
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {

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
            // Runs whether or not disposing is true, so the form and its child controls are always
            // released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器生成的界面布局
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.txtYear = new TextBox();
            this.txtMonth = new TextBox();
            this.txtDay = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            // 
            // txtYear
            // 
            this.txtYear.Location = new Point(13, 42);
            this.txtYear.Name = "txtYear";
            this.txtYear.Size = new Size(50, 21);
            this.txtYear.TabIndex = 0;
            this.txtYear.Text = "1987";
            this.txtYear.TextChanged += new EventHandler(this.txtYear_TextChanged);
            // 
            // txtMonth
            // 
            this.txtMonth.Location = new Point(96, 42);
            this.txtMonth.Name = "txtMonth";
            this.txtMonth.Size = new Size(36, 21);
            this.txtMonth.TabIndex = 1;
            this.txtMonth.Text = "10";
            this.txtMonth.TextChanged += new EventHandler(this.txtMonth_TextChanged);
            // 
            // txtDay
            // 
            this.txtDay.Location = new Point(165, 42);
            this.txtDay.Name = "txtDay";
            this.txtDay.Size = new Size(36, 21);
            this.txtDay.TabIndex = 2;
            this.txtDay.Text = "27";
            this.txtDay.TextChanged += new EventHandler(this.txtDay_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new Point(69, 43);
            this.label1.Name = "label1";
            this.label1.Size = new Size(21, 20);
            this.label1.Text = "年";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Location = new Point(138, 43);
            this.label2.Name = "label2";
            this.label2.Size = new Size(21, 20);
            this.label2.Text = "月";
            this.label2.TextAlign = ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Location = new Point(207, 43);
            this.label3.Name = "label3";
            this.label3.Size = new Size(21, 20);
            this.label3.Text = "日";
            this.label3.TextAlign = ContentAlignment.TopCenter;
            // 
            // button1
            // 
            this.button1.Location = new Point(44, 117);
            this.button1.Name = "button1";
            this.button1.Size = new Size(152, 34);
            this.button1.TabIndex = 9;
            this.button1.Text = "阴历 转 阳历";
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(44, 199);
            this.button2.Name = "button2";
            this.button2.Size = new Size(152, 34);
            this.button2.TabIndex = 10;
            this.button2.Text = "阳历 转 阴历";
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDay);
            this.Controls.Add(this.txtMonth);
            this.Controls.Add(this.txtYear);
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "日期转换";
            this.Load += new EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region 阳历阴历日期转换算法实现
        /// <summary>
        /// 阳历与阴历日期互相转换
        /// </summary>
        /// <param name="m">0为阳历转阴历，1为阴历转阳历</param>
        private void CalConV(int m)
        {
            // BaseDays,Intercalation,BaseWeekday,BaseKanChih,MonthDays,Leap
            List<tagLunarCal> Lunar = new List<tagLunarCal>();
            // Each row covers one year, indexed by year minus FIRSTYEAR, so the 96 rows run from
            // 1936 to 2031. As CalConV reads a row, BaseDays is the solar day number after which
            // the lunar year has begun, so a date with time <= BaseDays belongs to the previous
            // lunar year. Intercalation is 0 or the number of the month that has a leap copy, and
            // each of the thirteen month flags is added to 29 to give a month length. The table is
            // rebuilt on every call.
            Lunar.Add(new tagLunarCal(23, 3, 2, 17, 1, 0, 0, 1, 0, 0, 1, 1, 0, 1, 1, 1, 0));
            Lunar.Add(new tagLunarCal(41, 0, 4, 23, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(30, 7, 5, 28, 1, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(49, 0, 6, 33, 1, 1, 0, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(38, 0, 0, 38, 1, 1, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(26, 6, 2, 44, 1, 1, 0, 1, 1, 0, 1, 0, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(45, 0, 3, 49, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(35, 0, 4, 54, 0, 1, 0, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(24, 4, 5, 59, 1, 0, 1, 0, 1, 0, 1, 0, 1, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(43, 0, 0, 5, 0, 0, 1, 0, 0, 1, 0, 1, 1, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(32, 0, 1, 10, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(21, 2, 2, 15, 1, 1, 0, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(40, 0, 3, 20, 1, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(28, 7, 5, 26, 1, 0, 1, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(47, 0, 6, 31, 0, 1, 1, 0, 1, 1, 0, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(36, 0, 0, 36, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(26, 5, 1, 41, 0, 1, 0, 1, 0, 1, 0, 1, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(44, 0, 3, 47, 0, 1, 0, 0, 1, 1, 0, 1, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(33, 0, 4, 52, 1, 0, 1, 0, 0, 1, 0, 1, 1, 0, 1, 1, 0));
            Lunar.Add(new tagLunarCal(23, 3, 5, 57, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1, 1));
            Lunar.Add(new tagLunarCal(42, 0, 6, 2, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1, 1));
            Lunar.Add(new tagLunarCal(30, 8, 1, 8, 1, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(48, 0, 2, 13, 1, 1, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(38, 0, 3, 18, 0, 1, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(27, 6, 4, 23, 1, 0, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(45, 0, 6, 29, 1, 0, 1, 0, 1, 0, 1, 1, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(35, 0, 0, 34, 0, 1, 0, 0, 1, 0, 1, 1, 0, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(24, 4, 1, 39, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1, 1, 0));
            Lunar.Add(new tagLunarCal(43, 0, 2, 44, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1, 1, 0));
            Lunar.Add(new tagLunarCal(32, 0, 4, 50, 0, 1, 0, 1, 0, 0, 1, 0, 0, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(20, 3, 5, 55, 1, 1, 1, 0, 1, 0, 0, 1, 0, 0, 1, 1, 0));
            Lunar.Add(new tagLunarCal(39, 0, 6, 0, 1, 1, 0, 1, 1, 0, 0, 1, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(29, 7, 0, 5, 0, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(47, 0, 2, 11, 0, 1, 0, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(36, 0, 3, 16, 1, 0, 0, 1, 0, 1, 1, 0, 1, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(26, 5, 4, 21, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(45, 0, 5, 26, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(33, 0, 0, 32, 1, 0, 1, 0, 0, 1, 0, 0, 1, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(22, 4, 1, 37, 1, 1, 0, 1, 0, 0, 1, 0, 0, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(41, 0, 2, 42, 1, 1, 0, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(30, 8, 3, 47, 1, 1, 0, 1, 0, 1, 0, 1, 0, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(48, 0, 5, 53, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1, 0, 0, 1));
            Lunar.Add(new tagLunarCal(37, 0, 6, 58, 1, 0, 1, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(27, 6, 0, 3, 1, 0, 0, 1, 0, 1, 1, 0, 1, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(46, 0, 1, 8, 1, 0, 0, 1, 0, 1, 0, 1, 1, 0, 1, 1, 0));
            Lunar.Add(new tagLunarCal(35, 0, 3, 14, 0, 1, 0, 0, 1, 0, 0, 1, 1, 0, 1, 1, 1));
            Lunar.Add(new tagLunarCal(24, 4, 4, 19, 1, 0, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1, 1));
            Lunar.Add(new tagLunarCal(43, 0, 5, 24, 1, 0, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1, 1));
            Lunar.Add(new tagLunarCal(32, 10, 6, 29, 1, 0, 1, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(50, 0, 1, 35, 0, 1, 1, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(39, 0, 2, 40, 0, 1, 1, 0, 1, 1, 0, 1, 0, 1, 0, 0, 1));
            Lunar.Add(new tagLunarCal(28, 6, 3, 45, 1, 0, 1, 0, 1, 1, 0, 1, 1, 0, 1, 0, 0));
            Lunar.Add(new tagLunarCal(47, 0, 4, 50, 1, 0, 1, 0, 1, 0, 1, 1, 0, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(36, 0, 6, 56, 1, 0, 0, 1, 0, 0, 1, 1, 0, 1, 1, 1, 0));
            Lunar.Add(new tagLunarCal(26, 5, 0, 1, 0, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1, 1, 1));
            Lunar.Add(new tagLunarCal(45, 0, 1, 6, 0, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1, 1, 0));
            Lunar.Add(new tagLunarCal(34, 0, 2, 11, 0, 1, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1, 0));
            Lunar.Add(new tagLunarCal(22, 3, 4, 17, 0, 1, 1, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(40, 0, 5, 22, 1, 1, 1, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(30, 8, 6, 27, 0, 1, 1, 0, 1, 0, 1, 1, 0, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(49, 0, 0, 32, 0, 1, 0, 1, 1, 0, 1, 0, 1, 1, 0, 0, 1));
            Lunar.Add(new tagLunarCal(37, 0, 2, 38, 1, 0, 1, 0, 1, 0, 1, 1, 0, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(27, 5, 3, 43, 1, 0, 0, 1, 0, 0, 1, 1, 0, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(46, 0, 4, 48, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(35, 0, 5, 53, 1, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(23, 4, 0, 59, 1, 1, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(42, 0, 1, 4, 1, 1, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(31, 0, 2, 9, 1, 1, 0, 1, 1, 0, 1, 0, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(21, 2, 3, 14, 0, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(39, 0, 5, 20, 0, 1, 0, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(28, 7, 6, 25, 1, 0, 1, 0, 1, 0, 1, 0, 1, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(48, 0, 0, 30, 0, 0, 1, 0, 0, 1, 0, 1, 1, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(37, 0, 1, 35, 1, 0, 0, 1, 0, 0, 1, 0, 1, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(25, 5, 3, 41, 1, 1, 0, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(44, 0, 4, 46, 1, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1));
            Lunar.Add(new tagLunarCal(33, 0, 5, 51, 1, 0, 1, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(22, 4, 6, 56, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(40, 0, 1, 2, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(30, 9, 2, 7, 0, 1, 0, 1, 0, 1, 0, 1, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(49, 0, 3, 12, 0, 1, 0, 0, 1, 0, 1, 1, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(38, 0, 4, 17, 1, 0, 1, 0, 0, 1, 0, 1, 1, 0, 1, 1, 0));
            Lunar.Add(new tagLunarCal(27, 6, 6, 23, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1, 1));
            Lunar.Add(new tagLunarCal(46, 0, 0, 28, 0, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1, 0));
            Lunar.Add(new tagLunarCal(35, 0, 1, 33, 0, 1, 1, 0, 1, 0, 0, 1, 0, 0, 1, 1, 0));
            Lunar.Add(new tagLunarCal(24, 4, 2, 38, 0, 1, 1, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(42, 0, 4, 44, 0, 1, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(31, 0, 5, 49, 1, 0, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1, 0));
            Lunar.Add(new tagLunarCal(21, 2, 6, 54, 0, 1, 0, 1, 0, 1, 0, 1, 1, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(40, 0, 0, 59, 0, 1, 0, 0, 1, 0, 1, 1, 0, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(28, 6, 2, 5, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1, 1, 0));
            Lunar.Add(new tagLunarCal(47, 0, 3, 10, 1, 0, 1, 0, 0, 1, 0, 0, 1, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(36, 0, 4, 15, 1, 1, 0, 1, 0, 0, 1, 0, 0, 1, 1, 0, 1));
            Lunar.Add(new tagLunarCal(25, 5, 5, 20, 1, 1, 1, 0, 1, 0, 0, 1, 0, 0, 1, 1, 0));
            Lunar.Add(new tagLunarCal(43, 0, 0, 26, 1, 1, 0, 1, 0, 1, 0, 1, 0, 0, 1, 0, 1));
            Lunar.Add(new tagLunarCal(32, 0, 1, 31, 1, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1, 0, 0));
            Lunar.Add(new tagLunarCal(22, 3, 2, 36, 0, 1, 1, 0, 1, 0, 1, 1, 0, 1, 0, 1, 0));
            // Month lengths for a common year; February's entry is replaced by 28 plus the leap
            // flag before it is used.
            int[] days = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            // Holds two rows of 14 entries, common year first and leap year second, chosen by
            // isLeap * 14. Entry k is the number of days before month k + 1, and entries 12 and 13
            // run on into January and February of the next year. For example, leap-row index 16
            // holds 60, so March 1 of a leap year is day 61.
            int[] accDays = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365, 396, 0, 31, 60, 91, 121, 152, 182, 213, 244, 274, 305, 335, 366, 397 };
            string[] zodiac = { "馬 ", "羊 ", "猴 ", "雞 ", "狗 ", "豬 ", "鼠 ", "牛 ", "虎 ", "兔 ", "龍 ", "蛇 " };
            string[] compass = { "南", "東", "北", "西" };

            int isLeap;
            int daysOfM;
            int offset;
            int inx;
            int time;
            int temp;
            int km;
            int kc;
            int ke;
            int currInx;
            int currYear;
            int currMonth;
            int currDate;
            int daysInY;
            int weekday;
            int D;
            int totalDate;

            #region 新旧历日期
            // Solar to lunar: the solar date becomes a day number within year y, which is then
            // walked through the months of the row whose lunar year contains it.
            if (m == 0)
            {
                // All three boxes must be non-empty before any parsing happens.
                if (txtYear.Text != "" && txtMonth.Text != "" && txtDay.Text != "")
                {
                    // The filter lets only digits into the boxes. A number too long for an int
                    // is read as 0, which the checks below refuse.
                    Int32.TryParse(txtYear.Text, out int y);
                    Int32.TryParse(txtMonth.Text, out int M);
                    Int32.TryParse(txtDay.Text, out int d);
                    // Both limits are inclusive here, so 2031 is accepted as a solar year.
                    if (y < FIRSTYEAR || y > LASTYEAR)
                    {
                        MessageBox.Show("请输入1936-2031有效年份");
                        return;
                    }
                    // i is the zero-based month index used with days and accDays; month 0 gives -1
                    // and is refused.
                    int i = M - 1;
                    if (i < 0 || i > 11)
                    {
                        MessageBox.Show("请输入有效月份");
                        return;
                    }
                    //判断闰年
                    isLeap = GetLeap(y);
                    // February's length is 28 plus the leap flag, so the 29th is accepted in leap
                    // years such as 2000 and refused in 1900.
                    if (i == 1)
                        daysOfM = isLeap + 28;
                    else
                        daysOfM = days[i];
                    if (d < 1 || d > daysOfM)
                    {
                        MessageBox.Show("请输入有效日");
                        return;
                    }
                    //基准年与输入年份周期
                    offset = y - FIRSTYEAR;

                    // time is the 1-based day of the solar year. For March 5, a common year gives
                    // 59 + 5 = 64 and a leap year gives 60 + 5 = 65.
                    time = accDays[isLeap * 14 + i] + d;
                    temp = time + Lunar[offset].BaseKanChih;
                    km = temp % 10;
                    kc = temp % 12;
                    ke = temp % 4;
                    inx = temp % 60;
                    if (inx < 22)
                    {
                        inx = 22 - inx;
                    }
                    else
                    {
                        inx = 82 - inx;
                    }
                    inx += 3;
                    if (inx < 10)
                    {
                        inx += 60;
                    }

                    //先判断输入的月份是否为农历年的开始，如果不是则农历年份适应性减1

                    if (time <= Lunar[offset].BaseDays)
                    {
                        // The table has no row before 1936, so 1936 dates before its lunar new
                        // year are refused.
                        if (offset == 0)
                        {
                            MessageBox.Show("请输入1936-2031有效年份");
                            return;
                        }
                        // Moves to the previous year's row, because that lunar year is still
                        // running on this date.
                        offset--;
                        currYear = y - 1;
                        // The leap flag must now describe the previous year, since the day count
                        // is measured from that year's January 1.
                        isLeap = GetLeap(currYear);
                        // Adding 12 moves a January or February date to accDays index 12 or 13,
                        // which first count a full previous year. With a common previous year,
                        // January 10 becomes 365 + 10 = 375.
                        i += 12;
                        time = accDays[isLeap * 14 + i] + d;
                    }
                    else
                    {
                        currYear = y;
                    }

                    // Walks the month slots from the start of the lunar year. daysInY holds the
                    // day number at which the current slot begins, starting at BaseDays.
                    currInx = 0;
                    daysInY = Lunar[offset].BaseDays;

                    while (currInx < 13)
                    {
                        // Each slot lasts 29 days plus its flag, and a time past the slot's end
                        // moves on to the next slot. Example: with BaseDays b and a 30-day first
                        // slot, time b + 31 passes slot 0 and stops in slot 1.
                        temp = daysInY + Lunar[offset].MonthDays[currInx] + 29;
                        if (time > temp)
                        {
                            daysInY = temp;
                            currInx++;
                            continue;
                        }
                        else
                            break;
                    }
                    currMonth = currInx + 1;
                    // currDate is 1-based: in the example above it is b + 31 - (b + 30) = 1.
                    currDate = time - daysInY;
                    int intercalation = Lunar[offset].Intercalation;
                    // Slots after the leap month carry numbers one higher than their month. With
                    // Intercalation 4, slot number 5 becomes -4 (the leap fourth month), slot
                    // number 6 becomes month 5, and slots up to 4 keep their numbers.
                    if (intercalation != 0 && currMonth > intercalation)
                    {
                        currMonth--;
                        if (currMonth == intercalation)
                            currMonth = -intercalation;
                    }
                    // A 13th slot in a year with no leap month is reported as month 1.
                    if (currMonth > 12)
                        currMonth -= 12;
                    // The input and the result are stored in the static fields and strings before
                    // the result window opens.
                    solarYear = y;
                    solarMonth = M;
                    solarDate = d;
                    lunarYear = currYear;
                    lunarMonth = currMonth;
                    lunarDate = currDate;
                    yangli = "阳历为：" + y + "年" + M + "月" + d + "日 ";
                    // A leap month appears in the lunar string with its minus sign.
                    yinli = "农历为：" + currYear + "年" + currMonth + "月 " + currDate + "日 ";
                    formLoad();
                }
                else
                {
                    // Reached when any of the three boxes is empty.
                    MessageBox.Show("请填写正确日期");
                }
            }
            #endregion
            #region 旧历新日期
            // Lunar to solar: the lunar date becomes a day number counted from January 1 of solar
            // year y, which is then split into a solar month and day that may fall in y + 1.
            if (m == 1)
            {
                if (txtYear.Text != "" && txtMonth.Text != "" && txtDay.Text != "")
                {
                    // As above, a number too long for an int is read as 0 and refused.
                    Int32.TryParse(txtYear.Text, out int y);
                    Int32.TryParse(txtMonth.Text, out int M);
                    Int32.TryParse(txtDay.Text, out int d);
                    // Unlike the solar check, the upper limit is exclusive here. The result can
                    // fall in y + 1, and that year's table row is read near the end.
                    if (y < FIRSTYEAR || y >= LASTYEAR)
                    {
                        MessageBox.Show("请输入1936-2031有效年份");
                        return;
                    }
                    offset = y - FIRSTYEAR;
                    //润月
                    int intercalation = Lunar[offset].Intercalation;

                    // M is kept unchanged for output, while i becomes the slot number. A negative
                    // month is accepted only when it names this year's leap month, so every
                    // negative month is refused in a year whose Intercalation is 0.
                    int i = M;
                    if (i < 0)
                    {
                        if (i != -intercalation)
                        {
                            MessageBox.Show("请输入有效月份");
                            return;
                        }
                    }
                    else if (i < 1 || i > 12)
                    {
                        MessageBox.Show("请输入有效月份");
                        return;
                    }
                    //新年月的修正
                    if (intercalation != 0)
                    {
                        // Months after the leap month move up one slot, and the leap month takes
                        // the slot right after its regular month. With Intercalation 6, month 6
                        // stays slot 6, -6 becomes slot 7 and month 7 becomes slot 8; the
                        // decrement below makes these zero-based.
                        if (i > intercalation)
                            i++;
                        else if (i == -intercalation)
                            i = intercalation + 1;
                    }
                    //计月注解
                    i--;

                    // The day must be from 1 to that month's 29 or 30 days.
                    if (d < 1 || d > Lunar[offset].MonthDays[i] + 29)
                    {
                        MessageBox.Show("农历日期不正确");
                        return;
                    }
                    // time counts days from January 1 of y: the lengths of all earlier slots, plus
                    // BaseDays, plus the day within the month.
                    time = 0;
                    for (int j = 0; j < i; j++)
                    {
                        time += Lunar[offset].MonthDays[j] + 29;
                    }
                    time += Lunar[offset].BaseDays + d;
                    // Uses y's leap flag, since time is measured from y's January 1.
                    isLeap = GetLeap(y);
                    // Searches down from index 13 for the last accDays entry below time, so the
                    // remainder D is the 1-based day of that month. In a common year, time 400
                    // stops at index 13 (396), giving D = 4, February 4 of y + 1. Time 40 stops at
                    // index 1 (31), giving February 9 of y.
                    currInx = 13;
                    while (currInx >= 0)
                    {
                        if (time > accDays[isLeap * 14 + currInx])
                        {
                            break;
                        }
                        currInx--;
                    }
                    D = time - accDays[isLeap * 14 + currInx];
                    // Index 12 and above maps to month 1 or 2 of y + 1.
                    if (currInx <= 11)
                    {
                        currYear = y;
                        currMonth = currInx + 1;
                    }
                    else
                    {
                        currYear = y + 1;
                        currMonth = currInx - 11;
                    }
                    isLeap = GetLeap(currYear);
                    offset = currYear - FIRSTYEAR;
                    time = accDays[isLeap * 14 + currMonth - 1] + D;
                    weekday = (time + Lunar[offset].BaseWeekday) % 7;
                    totalDate = time + Lunar[offset].BaseKanChih;
                    km = totalDate % 10;
                    kc = totalDate % 12;
                    // The solar result and the original lunar input, including a negative leap
                    // month, are stored before the result window opens.
                    solarYear = currYear;
                    solarMonth = currMonth;
                    solarDate = D;
                    lunarYear = y;
                    lunarMonth = M;
                    lunarDate = d;
                    yinli = "农历为：" + y + "年" + M + "月 " + d + "日 ";
                    yangli = "阳历为：" + currYear + "年" + currMonth + "月" + D + "日 ";
                    formLoad();
                }
                else
                {
                    MessageBox.Show("请填写正确日期");
                }
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// 加载新窗体来显示农历阳历日期转换的计算结果
        /// </summary>
        private void formLoad()
        {
            // 新建Form2类
            Form2 resultForm = new Form2();
            
            // ShowDialog blocks until the result window is closed. The window is created anew on
            // each conversion and disposed once it is closed.
            resultForm.ShowDialog();
            resultForm.Dispose();


        }
        /// <summary>
        /// 负责方法CalConV中闰年的判断
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        private int GetLeap(int year)
        {
            // Applies the Gregorian rule from the widest period down: 2000 is a leap year, 1900 is
            // not, and 1988 is. The 0 or 1 result is added to February's 28 days and multiplied by
            // 14 to pick the accDays row.
            if (year % 400 == 0)
                return 1;
            else if (year % 100 == 0)
                return 0;
            else if (year % 4 == 0)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// 阴历转阳历
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
                // button1 is labeled lunar to solar, so it passes mode 1.
                CalConV(1);
        }

        /// <summary>
        /// 阳历转阴历
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
                // button2 is labeled solar to lunar, so it passes mode 0.
                CalConV(0);
        }
      
        #region 文本框正则检测
        /// <summary>
        /// Each edit is checked against pattern, which allows only digits.
        /// </summary>
        private void txtYear_TextChanged(object sender, EventArgs e)
        {
            // The pattern also matches an empty string, so clearing a box passes this check;
            // CalConV handles empty boxes itself.
            Tempchange.check(txtYear, pattern);
        }

        private void txtMonth_TextChanged(object sender, EventArgs e)
        {
            // Applies the same digit check to the month box.
            Tempchange.check(txtMonth, pattern);
        }

        private void txtDay_TextChanged(object sender, EventArgs e)
        {
            // Applies the same digit check to the day box.
            Tempchange.check(txtDay, pattern);
        }
        #endregion
    }
    /// <summary>
    /// A plain record for one table year: four numbers and a 13-entry array of month flags, exposed
    /// through read-write properties.
    /// </summary>
    class tagLunarCal
    {
        int baseDays;
        int intercalation;
        int baseWeekday;
        int baseKanChih;
        int[] monthDays;

        /// <summary>
        /// Parameters map in order: d to BaseDays, i to Intercalation, w to BaseWeekday, k to
        /// BaseKanChih, and m1 to m13 to MonthDays[0] to MonthDays[12]. Thirteen entries leave room
        /// for a year with a leap month.
        /// </summary>
        public tagLunarCal(int d, int i, int w, int k, int m1, int m2, int m3, int m4, int m5, int m6, int m7, int m8, int m9, int m10, int m11, int m12, int m13)
        {
            BaseDays = d;
            Intercalation = i;
            BaseWeekday = w;
            BaseKanChih = k;
            int[] month = new int[13];
            month[0] = m1;
            month[1] = m2;
            month[2] = m3;
            month[3] = m4;
            month[4] = m5;
            month[5] = m6;
            month[6] = m7;
            month[7] = m8;
            month[8] = m9;
            month[9] = m10;
            month[10] = m11;
            month[11] = m12;
            month[12] = m13;
            MonthDays = month;
        }
        public int BaseDays
        {
            get { return baseDays; }
            set { baseDays = value; }
        }
        public int Intercalation
        {
            get { return intercalation; }
            set { intercalation = value; }
        }
        public int BaseWeekday
        {
            get { return baseWeekday; }
            set { baseWeekday = value; }
        }
        public int BaseKanChih
        {
            get { return baseKanChih; }
            set { baseKanChih = value; }
        }
        /// <summary>
        /// Returns the array reference itself, and CalConV reads its entries by slot index.
        /// </summary>
        public int[] MonthDays
        {
            get { return monthDays; }
            set { monthDays = value; }
        }
    }
}
