using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// An on-screen keyboard of the letters, marks and symbols cataloguers type that a keyboard
    /// lacks: a click types the character into the record editor (pCaller) or, opened alone,
    /// copies it. With pURL set it shows that page instead (the international keyboard shortcuts
    /// list); pHideButton then hides the keys.
    /// </summary>
    public partial class frmVirtualKeyboard : Form
    {
        public meEditor pCaller;
        public string pURL = "";
        public bool pHideButton = false;

        private const string Keys = "ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏÐÑÒÓÔÕÖØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõöøùúûüýþÿ" +
            "ĀāĂăĄąĆćČčĎďĐđĒēĘęĚěĞğĪīİıŁłŃńŇňŌōŐőŒœŘřŚśŞşŠšŢţŤťŪūŮůŰűŸŹźŻżŽžƠơƯư" +
            "\u0300\u0301\u0302\u0303\u0304\u0306\u0307\u0308\u0309\u030A\u030B\u030C\u0323\u0327\u0328\u02BB\u02BC" +
            "©℗®±·¿¡£€♭♯";

        public frmVirtualKeyboard()
        {
            InitializeComponent();
        }

        private void frmVirtualKeyboard_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(pURL) && File.Exists(pURL))
            {
                // The page is shown as plain text: its markup is dropped, its lines kept.
                string html = File.ReadAllText(pURL);
                html = Regex.Replace(html, @"<(br|/p|/tr|/li|/h\d)[^>]*>", "\r\n", RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"</t[dh]>", "\t", RegexOptions.IgnoreCase);
                txtPage.Text = System.Net.WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", "")).Trim();
                txtPage.Visible = true;
            }
            pKeys.Visible = !pHideButton;
            if (pHideButton) return;
            foreach (char c in Keys)
            {
                Button key = new Button();
                key.Size = new System.Drawing.Size(40, 36);
                // A combining mark is shown on a dotted circle.
                key.Text = char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.NonSpacingMark ? "\u25CC" + c : c.ToString();
                key.Tag = c.ToString();
                key.Click += Key_Click;
                pKeys.Controls.Add(key);
            }
        }

        private void Key_Click(object sender, EventArgs e)
        {
            string c = (string)((Button)sender).Tag;
            if (pCaller != null)
                pCaller.rtxt_Edit.SelectedText = c;
            else
                Clipboard.SetText(c);
        }
    }
}
