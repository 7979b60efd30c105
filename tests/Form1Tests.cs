/*
 * Drives a real, shown Form1 by filling its year, month and day boxes and clicking a conversion
 * button. A 50 ms Windows Forms timer records and closes every other open form, which is either a
 * Form2 result window or a message box. The conversion results are then checked through the static
 * Form1.yinli and Form1.yangli fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DeviceApplication14.Tests
{
    /// <summary>
    /// 通过显示的Form1测试各项功能：填写文本框、单击按钮，由计时器关闭弹出的窗体
    /// </summary>
    public class Form1Tests
    {
        /// <summary>
        /// 执行action，期间每个弹出的窗体（Form2或消息框）的文字被记录后关闭
        /// </summary>
        static List<string> Shown(Form main, Action action)
        {
            var shown = new List<string>();
            // This is a Windows Forms timer, so Tick only runs on the UI thread while a message
            // loop is pumping, such as the one inside a modal dialog that action opens.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot because closing forms changes OpenForms during the
                    // loop. When main is null, no form is skipped, so even the main window is
                    // recorded and closed.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList())
                    {
                        // Mono的消息框是一个窗体，它的文字在msgbox_text字段中
                        var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        // The fallback joins the controls' texts in collection order, so Form2,
                        // which adds label2 before label1, reads "Form2:" + yinli + "|" + yangli.
                        shown.Add(text != null ? (string)text.GetValue(f)
                            : f.GetType().Name + ":" + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                        // Closing the dialog ends its modal loop, which lets action return instead
                        // of blocking the test.
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>
        /// 填写年月日并单击按钮，返回弹出窗体的文字
        /// </summary>
        static List<string> Convert(string button, string y, string M, string d)
        {
            using (var form = new Form1())
            {
                // Showing the form puts it in OpenForms so that Shown can skip it, and makes its
                // buttons visible for PerformClick.
                form.Show();
                return Shown(form, () =>
                {
                    // The indexer looks controls up by Name among the form's direct children, so a
                    // renamed or nested box would return null.
                    form.Controls["txtYear"].Text = y;
                    form.Controls["txtMonth"].Text = M;
                    form.Controls["txtDay"].Text = d;
                    ((Button)form.Controls[button]).PerformClick();
                });
            }
        }

        [Fact]
        public void StartOpensTheMainWindowWithTheDefaultDate()
        {
            // Main is invoked through reflection as a non-public, parameterless static method. The
            // timer closes the Form1 it runs, which ends that message loop.
            var main = typeof(Form1).Assembly.GetType("DeviceApplication14.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var shown = Shown(null, () => main.Invoke(null, null));
            Assert.Equal(new[] { "Form1:阳历 转 阴历|阴历 转 阳历|日|月|年|27|10|1987" }, shown);
        }

        [Theory]
        [InlineData("1987", "10", "27", "农历为：1987年9月 5日 ")]
        [InlineData("2024", "2", "10", "农历为：2024年1月 1日 ")]
        [InlineData("1987", "7", "26", "农历为：1987年-6月 1日 ")]
        [InlineData("1987", "1", "20", "农历为：1986年12月 21日 ")]
        public void SolarToLunarShowsTheLunarDate(string y, string M, string d, string yinli)
        {
            // The results live in static fields, so each case reads what the last click left
            // there. The 1987-1-20 case shows that the lunar year, 1986, comes from the conversion
            // and not from the input, and the 1987-7-26 case expects a negative month number.
            var shown = Convert("button2", y, M, d);
            Assert.Equal(yinli, Form1.yinli);
            Assert.Equal("阳历为：" + y + "年" + M + "月" + d + "日 ", Form1.yangli);
            Assert.Equal(new[] { "Form2:" + Form1.yinli + "|" + Form1.yangli }, shown);
        }

        [Theory]
        [InlineData("1987", "9", "5", "阳历为：1987年10月27日 ")]
        [InlineData("1987", "12", "1", "阳历为：1988年1月19日 ")]
        [InlineData("2000", "1", "1", "阳历为：2000年2月5日 ")]
        public void LunarToSolarShowsTheSolarDate(string y, string M, string d, string yangli)
        {
            var shown = Convert("button1", y, M, d);
            Assert.Equal(yangli, Form1.yangli);
            // Unlike yangli, the echoed lunar input carries a space before the day.
            Assert.Equal("农历为：" + y + "年" + M + "月 " + d + "日 ", Form1.yinli);
            Assert.Equal(new[] { "Form2:" + Form1.yinli + "|" + Form1.yangli }, shown);
        }

        [Fact]
        public void BadDatesAreRefusedWithoutAResult()
        {
            // Every refusal must produce exactly one message and no Form2. An 11-digit year or
            // month overflows, yet it still gets the matching range message.
            Assert.Equal(new[] { "请填写正确日期" }, Convert("button2", "1987", "", "27"));
            Assert.Equal(new[] { "请填写正确日期" }, Convert("button1", "", "9", "5"));
            Assert.Equal(new[] { "请输入1936-2031有效年份" }, Convert("button2", "2032", "1", "1"));
            Assert.Equal(new[] { "请输入1936-2031有效年份" }, Convert("button1", "1935", "1", "1"));
            Assert.Equal(new[] { "请输入1936-2031有效年份" }, Convert("button2", "99999999999", "1", "1"));
            Assert.Equal(new[] { "请输入有效月份" }, Convert("button1", "1987", "99999999999", "1"));
            Assert.Equal(new[] { "请输入有效月份" }, Convert("button2", "1987", "13", "1"));
            Assert.Equal(new[] { "请输入有效月份" }, Convert("button1", "1987", "13", "1"));
            Assert.Equal(new[] { "请输入有效日" }, Convert("button2", "1987", "2", "29"));
            Assert.Equal(new[] { "农历日期不正确" }, Convert("button1", "1987", "1", "31"));
            Assert.Equal(new[] { "农历日期不正确" }, Convert("button1", "1987", "1", "0"));
        }

        [Fact]
        public void TheFilterRefusesAnythingButDigits()
        {
            using (var form = new Form1())
            {
                form.Show();
                var day = form.Controls["txtDay"];
                // Setting Text runs the digit filter at once. Both "2a" and "10." are refused and
                // cleared, while "12" opens no dialog and is kept.
                Assert.Equal(new[] { "只能输入数字" }, Shown(form, () => day.Text = "2a"));
                Assert.Equal("", day.Text);
                Assert.Equal(new[] { "只能输入数字" }, Shown(form, () => day.Text = "10."));
                Assert.Equal("", day.Text);
                Assert.Empty(Shown(form, () => day.Text = "12"));
                Assert.Equal("12", day.Text);
            }
        }
    }
}
