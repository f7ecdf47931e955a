namespace MarcEdit
{
    partial class frmSymbols
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this._CharC_244.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_244.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_244.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_244.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_244.Location = new System.Drawing.Point(140, 370);
            this._CharC_244.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_244.Name = "_CharC_244";
            this._CharC_244.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_244.Size = new System.Drawing.Size(24, 24);
            this._CharC_244.TabIndex = 273;
            this._CharC_244.Text = "A";
            this._CharC_244.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_245
            // 
            this._CharC_245.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_245.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_245.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_245.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_245.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_245.Location = new System.Drawing.Point(170, 370);
            this._CharC_245.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_245.Name = "_CharC_245";
            this._CharC_245.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_245.Size = new System.Drawing.Size(24, 24);
            this._CharC_245.TabIndex = 272;
            this._CharC_245.Text = "A";
            this._CharC_245.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_246
            // 
            this._CharC_246.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_246.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_246.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_246.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_246.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_246.Location = new System.Drawing.Point(200, 370);
            this._CharC_246.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_246.Name = "_CharC_246";
            this._CharC_246.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_246.Size = new System.Drawing.Size(24, 24);
            this._CharC_246.TabIndex = 271;
            this._CharC_246.Text = "A";
            this._CharC_246.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_247
            // 
            this._CharC_247.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_247.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_247.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_247.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_247.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_247.Location = new System.Drawing.Point(230, 370);
            this._CharC_247.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_247.Name = "_CharC_247";
            this._CharC_247.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_247.Size = new System.Drawing.Size(24, 24);
            this._CharC_247.TabIndex = 270;
            this._CharC_247.Text = "A";
            this._CharC_247.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_248
            // 
            this._CharC_248.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_248.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_248.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_248.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_248.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_248.Location = new System.Drawing.Point(260, 370);
            this._CharC_248.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_248.Name = "_CharC_248";
            this._CharC_248.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_248.Size = new System.Drawing.Size(24, 24);
            this._CharC_248.TabIndex = 269;
            this._CharC_248.Text = "A";
            this._CharC_248.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_249
            // 
            this._CharC_249.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_249.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_249.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_249.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_249.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_249.Location = new System.Drawing.Point(290, 370);
            this._CharC_249.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_249.Name = "_CharC_249";
            this._CharC_249.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_249.Size = new System.Drawing.Size(24, 24);
            this._CharC_249.TabIndex = 268;
            this._CharC_249.Text = "A";
            this._CharC_249.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_250
            // 
            this._CharC_250.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_250.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_250.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_250.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_250.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_250.Location = new System.Drawing.Point(320, 370);
            this._CharC_250.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_250.Name = "_CharC_250";
            this._CharC_250.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_250.Size = new System.Drawing.Size(24, 24);
            this._CharC_250.TabIndex = 267;
            this._CharC_250.Text = "A";
            this._CharC_250.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_251
            // 
            this._CharC_251.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_251.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_251.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_251.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_251.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_251.Location = new System.Drawing.Point(350, 370);
            this._CharC_251.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_251.Name = "_CharC_251";
            this._CharC_251.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_251.Size = new System.Drawing.Size(24, 24);
            this._CharC_251.TabIndex = 266;
            this._CharC_251.Text = "A";
            this._CharC_251.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_252
            // 
            this._CharC_252.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_252.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_252.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_252.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_252.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_252.Location = new System.Drawing.Point(380, 370);
            this._CharC_252.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_252.Name = "_CharC_252";
            this._CharC_252.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_252.Size = new System.Drawing.Size(24, 24);
            this._CharC_252.TabIndex = 265;
            this._CharC_252.Text = "A";
            this._CharC_252.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_253
            // 
            this._CharC_253.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_253.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_253.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_253.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_253.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_253.Location = new System.Drawing.Point(410, 370);
            this._CharC_253.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_253.Name = "_CharC_253";
            this._CharC_253.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_253.Size = new System.Drawing.Size(24, 24);
            this._CharC_253.TabIndex = 264;
            this._CharC_253.Text = "A";
            this._CharC_253.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_254
            // 
            this._CharC_254.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_254.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_254.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_254.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_254.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_254.Location = new System.Drawing.Point(440, 370);
            this._CharC_254.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_254.Name = "_CharC_254";
            this._CharC_254.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_254.Size = new System.Drawing.Size(24, 24);
            this._CharC_254.TabIndex = 263;
            this._CharC_254.Text = "A";
            this._CharC_254.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_255
            // 
            this._CharC_255.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_255.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_255.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_255.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_255.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_255.Location = new System.Drawing.Point(470, 370);
            this._CharC_255.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_255.Name = "_CharC_255";
            this._CharC_255.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_255.Size = new System.Drawing.Size(24, 24);
            this._CharC_255.TabIndex = 262;
            this._CharC_255.Text = "A";
            this._CharC_255.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cmd_Insert
            // 
            this.cmd_Insert.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_Insert.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Insert.Location = new System.Drawing.Point(370, 450);
            this.cmd_Insert.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_Insert.Name = "cmd_Insert";
            this.cmd_Insert.Size = new System.Drawing.Size(100, 30);
            this.cmd_Insert.TabIndex = 520;
            this.cmd_Insert.Text = "Insert";
            this.cmd_Insert.UseVisualStyleBackColor = false;
            this.cmd_Insert.Click += new System.EventHandler(cmd_Insert_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = System.Drawing.SystemColors.Control;
            this.cmdClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdClose.Location = new System.Drawing.Point(500, 450);
            this.cmdClose.Margin = new System.Windows.Forms.Padding(4);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 30);
            this.cmdClose.TabIndex = 521;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = false;
            this.cmdClose.Click += new System.EventHandler(cmdClose_Click);
            // 
            // frmSymbols
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 518);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmd_Insert);
            this.Controls.Add(Label1);
            this.Controls.Add(_CharC_0);
            this.Controls.Add(_CharC_1);
            this.Controls.Add(_CharC_2);
            this.Controls.Add(_CharC_3);
            this.Controls.Add(_CharC_4);
            this.Controls.Add(_CharC_5);
            this.Controls.Add(_CharC_6);
            this.Controls.Add(_CharC_7);
            this.Controls.Add(_CharC_8);
            this.Controls.Add(_CharC_9);
            this.Controls.Add(_CharC_10);
            this.Controls.Add(_CharC_11);
            this.Controls.Add(_CharC_12);
            this.Controls.Add(_CharC_13);
            this.Controls.Add(_CharC_14);
            this.Controls.Add(_CharC_15);
            this.Controls.Add(_CharC_16);
            this.Controls.Add(_CharC_17);
            this.Controls.Add(_CharC_18);
            this.Controls.Add(_CharC_19);
            this.Controls.Add(_CharC_20);
            this.Controls.Add(_CharC_21);
            this.Controls.Add(_CharC_22);
            this.Controls.Add(_CharC_23);
            this.Controls.Add(_CharC_24);
            this.Controls.Add(_CharC_25);
            this.Controls.Add(_CharC_26);
            this.Controls.Add(_CharC_27);
            this.Controls.Add(_CharC_28);
            this.Controls.Add(_CharC_29);
            this.Controls.Add(_CharC_30);
            this.Controls.Add(_CharC_31);
            this.Controls.Add(_CharC_32);
            this.Controls.Add(_CharC_33);
            this.Controls.Add(_CharC_34);
            this.Controls.Add(_CharC_35);
            this.Controls.Add(_CharC_36);
            this.Controls.Add(_CharC_37);
            this.Controls.Add(_CharC_38);
            this.Controls.Add(_CharC_39);
            this.Controls.Add(_CharC_40);
            this.Controls.Add(_CharC_41);
            this.Controls.Add(_CharC_42);
            this.Controls.Add(_CharC_43);
            this.Controls.Add(_CharC_44);
            this.Controls.Add(_CharC_45);
            this.Controls.Add(_CharC_46);
            this.Controls.Add(_CharC_47);
            this.Controls.Add(_CharC_48);
            this.Controls.Add(_CharC_49);
            this.Controls.Add(_CharC_50);
            this.Controls.Add(_CharC_51);
            this.Controls.Add(_CharC_52);
            this.Controls.Add(_CharC_53);
            this.Controls.Add(_CharC_54);
            this.Controls.Add(_CharC_55);
            this.Controls.Add(_CharC_56);
            this.Controls.Add(_CharC_57);
            this.Controls.Add(_CharC_58);
            this.Controls.Add(_CharC_59);
            this.Controls.Add(_CharC_60);
            this.Controls.Add(_CharC_61);
            this.Controls.Add(_CharC_62);
            this.Controls.Add(_CharC_63);
            this.Controls.Add(_CharC_64);
            this.Controls.Add(_CharC_65);
            this.Controls.Add(_CharC_66);
            this.Controls.Add(_CharC_67);
            this.Controls.Add(_CharC_68);
            this.Controls.Add(_CharC_69);
            this.Controls.Add(_CharC_70);
            this.Controls.Add(_CharC_71);
            this.Controls.Add(_CharC_72);
            this.Controls.Add(_CharC_73);
            this.Controls.Add(_CharC_74);
            this.Controls.Add(_CharC_75);
            this.Controls.Add(_CharC_76);
            this.Controls.Add(_CharC_77);
            this.Controls.Add(_CharC_78);
            this.Controls.Add(_CharC_79);
            this.Controls.Add(_CharC_80);
            this.Controls.Add(_CharC_81);
            this.Controls.Add(_CharC_82);
            this.Controls.Add(_CharC_83);
            this.Controls.Add(_CharC_84);
            this.Controls.Add(_CharC_85);
            this.Controls.Add(_CharC_86);
            this.Controls.Add(_CharC_87);
            this.Controls.Add(_CharC_88);
            this.Controls.Add(_CharC_89);
            this.Controls.Add(_CharC_90);
            this.Controls.Add(_CharC_91);
            this.Controls.Add(_CharC_92);
            this.Controls.Add(_CharC_93);
            this.Controls.Add(_CharC_94);
            this.Controls.Add(_CharC_95);
            this.Controls.Add(_CharC_96);
            this.Controls.Add(_CharC_97);
            this.Controls.Add(_CharC_98);
            this.Controls.Add(_CharC_99);
            this.Controls.Add(_CharC_100);
            this.Controls.Add(_CharC_101);
            this.Controls.Add(_CharC_102);
            this.Controls.Add(_CharC_103);
            this.Controls.Add(_CharC_104);
            this.Controls.Add(_CharC_105);
            this.Controls.Add(_CharC_106);
            this.Controls.Add(_CharC_107);
            this.Controls.Add(_CharC_108);
            this.Controls.Add(_CharC_109);
            this.Controls.Add(_CharC_110);
            this.Controls.Add(_CharC_111);
            this.Controls.Add(_CharC_112);
            this.Controls.Add(_CharC_113);
            this.Controls.Add(_CharC_114);
            this.Controls.Add(_CharC_115);
            this.Controls.Add(_CharC_116);
            this.Controls.Add(_CharC_117);
            this.Controls.Add(_CharC_118);
            this.Controls.Add(_CharC_119);
            this.Controls.Add(_CharC_120);
            this.Controls.Add(_CharC_121);
            this.Controls.Add(_CharC_122);
            this.Controls.Add(_CharC_123);
            this.Controls.Add(_CharC_124);
            this.Controls.Add(_CharC_125);
            this.Controls.Add(_CharC_126);
            this.Controls.Add(_CharC_127);
            this.Controls.Add(_CharC_128);
            this.Controls.Add(_CharC_129);
            this.Controls.Add(_CharC_130);
            this.Controls.Add(_CharC_131);
            this.Controls.Add(_CharC_132);
            this.Controls.Add(_CharC_133);
            this.Controls.Add(_CharC_134);
            this.Controls.Add(_CharC_135);
            this.Controls.Add(_CharC_136);
            this.Controls.Add(_CharC_137);
            this.Controls.Add(_CharC_138);
            this.Controls.Add(_CharC_139);
            this.Controls.Add(_CharC_140);
            this.Controls.Add(_CharC_141);
            this.Controls.Add(_CharC_142);
            this.Controls.Add(_CharC_143);
            this.Controls.Add(_CharC_144);
            this.Controls.Add(_CharC_145);
            this.Controls.Add(_CharC_146);
            this.Controls.Add(_CharC_147);
            this.Controls.Add(_CharC_148);
            this.Controls.Add(_CharC_154);
            this.Controls.Add(_CharC_155);
            this.Controls.Add(_CharC_160);
            this.Controls.Add(_CharC_161);
            this.Controls.Add(_CharC_162);
            this.Controls.Add(_CharC_163);
            this.Controls.Add(_CharC_164);
            this.Controls.Add(_CharC_165);
            this.Controls.Add(_CharC_166);
            this.Controls.Add(_CharC_149);
            this.Controls.Add(_CharC_150);
            this.Controls.Add(_CharC_151);
            this.Controls.Add(_CharC_152);
            this.Controls.Add(_CharC_153);
            this.Controls.Add(_CharC_156);
            this.Controls.Add(_CharC_157);
            this.Controls.Add(_CharC_158);
            this.Controls.Add(_CharC_159);
            this.Controls.Add(_CharC_167);
            this.Controls.Add(_CharC_168);
            this.Controls.Add(_CharC_169);
            this.Controls.Add(_CharC_170);
            this.Controls.Add(_CharC_171);
            this.Controls.Add(_CharC_172);
            this.Controls.Add(_CharC_173);
            this.Controls.Add(_CharC_174);
            this.Controls.Add(_CharC_175);
            this.Controls.Add(_CharC_176);
            this.Controls.Add(_CharC_177);
            this.Controls.Add(_CharC_178);
            this.Controls.Add(_CharC_179);
            this.Controls.Add(_CharC_180);
            this.Controls.Add(_CharC_181);
            this.Controls.Add(_CharC_182);
            this.Controls.Add(_CharC_183);
            this.Controls.Add(_CharC_184);
            this.Controls.Add(_CharC_185);
            this.Controls.Add(_CharC_186);
            this.Controls.Add(_CharC_187);
            this.Controls.Add(_CharC_188);
            this.Controls.Add(_CharC_189);
            this.Controls.Add(_CharC_190);
            this.Controls.Add(_CharC_191);
            this.Controls.Add(_CharC_192);
            this.Controls.Add(_CharC_193);
            this.Controls.Add(_CharC_194);
            this.Controls.Add(_CharC_195);
            this.Controls.Add(_CharC_196);
            this.Controls.Add(_CharC_197);
            this.Controls.Add(_CharC_198);
            this.Controls.Add(_CharC_199);
            this.Controls.Add(_CharC_200);
            this.Controls.Add(_CharC_201);
            this.Controls.Add(_CharC_202);
            this.Controls.Add(_CharC_203);
            this.Controls.Add(_CharC_204);
            this.Controls.Add(_CharC_205);
            this.Controls.Add(_CharC_206);
            this.Controls.Add(_CharC_207);
            this.Controls.Add(_CharC_208);
            this.Controls.Add(_CharC_209);
            this.Controls.Add(_CharC_210);
            this.Controls.Add(_CharC_211);
            this.Controls.Add(_CharC_212);
            this.Controls.Add(_CharC_213);
            this.Controls.Add(_CharC_214);
            this.Controls.Add(_CharC_215);
            this.Controls.Add(_CharC_216);
            this.Controls.Add(_CharC_217);
            this.Controls.Add(_CharC_218);
            this.Controls.Add(_CharC_219);
            this.Controls.Add(_CharC_220);
            this.Controls.Add(_CharC_221);
            this.Controls.Add(_CharC_222);
            this.Controls.Add(_CharC_223);
            this.Controls.Add(_CharC_224);
            this.Controls.Add(_CharC_225);
            this.Controls.Add(_CharC_226);
            this.Controls.Add(_CharC_227);
            this.Controls.Add(_CharC_228);
            this.Controls.Add(_CharC_229);
            this.Controls.Add(_CharC_230);
            this.Controls.Add(_CharC_231);
            this.Controls.Add(_CharC_232);
            this.Controls.Add(_CharC_233);
            this.Controls.Add(_CharC_234);
            this.Controls.Add(_CharC_235);
            this.Controls.Add(_CharC_236);
            this.Controls.Add(_CharC_237);
            this.Controls.Add(_CharC_238);
            this.Controls.Add(_CharC_239);
            this.Controls.Add(_CharC_240);
            this.Controls.Add(_CharC_241);
            this.Controls.Add(_CharC_242);
            this.Controls.Add(_CharC_243);
            this.Controls.Add(_CharC_244);
            this.Controls.Add(_CharC_245);
            this.Controls.Add(_CharC_246);
            this.Controls.Add(_CharC_247);
            this.Controls.Add(_CharC_248);
            this.Controls.Add(_CharC_249);
            this.Controls.Add(_CharC_250);
            this.Controls.Add(_CharC_251);
            this.Controls.Add(_CharC_252);
            this.Controls.Add(_CharC_253);
            this.Controls.Add(_CharC_254);
            this.Controls.Add(_CharC_255);
            this.Controls.Add(this.lstSymbols);
            this.Font = new System.Drawing.Font("ALA BT Courier", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmSymbols";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MARC-8 ALA Characterset";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
