namespace SelreBex
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.btnWczytajFaktury = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtConnectionStringRS = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRejestrRS = new System.Windows.Forms.TextBox();
            this.numRok = new System.Windows.Forms.NumericUpDown();
            this.numMiesiac = new System.Windows.Forms.NumericUpDown();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtConnectionStringINFRA = new System.Windows.Forms.TextBox();
            this.btnSprawdzKTH = new System.Windows.Forms.Button();
            this.btnNaprawExtId = new System.Windows.Forms.Button();
            this.chkSprawdzTylkoZFakturami = new System.Windows.Forms.CheckBox();
            this.chkDopiszBrakujace = new System.Windows.Forms.CheckBox();
            this.rbFakturyFAFaktNag = new System.Windows.Forms.RadioButton();
            this.rbFakturyXIDokDod = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkPrzetranDoFK = new System.Windows.Forms.CheckBox();
            this.chkPoprawNetto = new System.Windows.Forms.CheckBox();
            this.chkPoprawVAT = new System.Windows.Forms.CheckBox();
            this.btnPrzekazZaplaty = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnPrzeliczFakturyZaplaconoSolroTor = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btnPorownanie = new System.Windows.Forms.Button();
            this.numIloscZnakowKth = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbRokMiesiacRSWgNumeruFakt = new System.Windows.Forms.RadioButton();
            this.rbRokMiesiacRSWgDatyWystaw = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSeparator = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.numIndexCzlonu = new System.Windows.Forms.NumericUpDown();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.numRok ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.numMiesiac ) ).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.numIloscZnakowKth ) ).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.numIndexCzlonu ) ).BeginInit();
            this.SuspendLayout();
            // 
            // btnWczytajFaktury
            // 
            this.btnWczytajFaktury.Location = new System.Drawing.Point( 6, 162 );
            this.btnWczytajFaktury.Name = "btnWczytajFaktury";
            this.btnWczytajFaktury.Size = new System.Drawing.Size( 158, 23 );
            this.btnWczytajFaktury.TabIndex = 0;
            this.btnWczytajFaktury.Text = "Wczytaj faktury RS";
            this.btnWczytajFaktury.UseVisualStyleBackColor = true;
            this.btnWczytajFaktury.Click += new System.EventHandler( this.btnWczytajFaktury_Click );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 25, 20 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 110, 13 );
            this.label1.TabIndex = 1;
            this.label1.Text = "Conneciton string RS:";
            // 
            // txtConnectionStringRS
            // 
            this.txtConnectionStringRS.Location = new System.Drawing.Point( 164, 17 );
            this.txtConnectionStringRS.Name = "txtConnectionStringRS";
            this.txtConnectionStringRS.Size = new System.Drawing.Size( 569, 20 );
            this.txtConnectionStringRS.TabIndex = 2;
            this.txtConnectionStringRS.Text = "data source=localhost;initial catalog=C:\\Program Files (x86)\\RS\\Baza\\BAZAD.FDB;user id=sysdba;password=<password>";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 32, 257 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 61, 13 );
            this.label2.TabIndex = 3;
            this.label2.Text = "Rejestr RS:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 32, 282 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 30, 13 );
            this.label3.TabIndex = 4;
            this.label3.Text = "Rok:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 32, 308 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 46, 13 );
            this.label4.TabIndex = 5;
            this.label4.Text = "Miesiąc:";
            // 
            // txtRejestrRS
            // 
            this.txtRejestrRS.Location = new System.Drawing.Point( 113, 254 );
            this.txtRejestrRS.Name = "txtRejestrRS";
            this.txtRejestrRS.Size = new System.Drawing.Size( 120, 20 );
            this.txtRejestrRS.TabIndex = 6;
            this.txtRejestrRS.Text = "IND";
            // 
            // numRok
            // 
            this.numRok.Location = new System.Drawing.Point( 113, 280 );
            this.numRok.Maximum = new decimal( new int[] { 9999, 0, 0, 0 } );
            this.numRok.Name = "numRok";
            this.numRok.Size = new System.Drawing.Size( 120, 20 );
            this.numRok.TabIndex = 7;
            this.numRok.Value = new decimal( new int[] { 2021, 0, 0, 0 } );
            // 
            // numMiesiac
            // 
            this.numMiesiac.Location = new System.Drawing.Point( 113, 306 );
            this.numMiesiac.Maximum = new decimal( new int[] { 12, 0, 0, 0 } );
            this.numMiesiac.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
            this.numMiesiac.Name = "numMiesiac";
            this.numMiesiac.Size = new System.Drawing.Size( 120, 20 );
            this.numMiesiac.TabIndex = 8;
            this.numMiesiac.Value = new decimal( new int[] { 9, 0, 0, 0 } );
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.txtLog.Location = new System.Drawing.Point( 461, 104 );
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size( 455, 511 );
            this.txtLog.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point( 25, 53 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 117, 13 );
            this.label5.TabIndex = 10;
            this.label5.Text = "Connection string ERP:";
            // 
            // txtConnectionStringINFRA
            // 
            this.txtConnectionStringINFRA.Location = new System.Drawing.Point( 164, 50 );
            this.txtConnectionStringINFRA.Name = "txtConnectionStringINFRA";
            this.txtConnectionStringINFRA.Size = new System.Drawing.Size( 569, 20 );
            this.txtConnectionStringINFRA.TabIndex = 11;
            this.txtConnectionStringINFRA.Text = "data source=.\\sqlexpress;initial catalog=infrasql_belrevel;user id=sa;password=<password>";
            // 
            // btnSprawdzKTH
            // 
            this.btnSprawdzKTH.Location = new System.Drawing.Point( 48, 81 );
            this.btnSprawdzKTH.Name = "btnSprawdzKTH";
            this.btnSprawdzKTH.Size = new System.Drawing.Size( 147, 23 );
            this.btnSprawdzKTH.TabIndex = 12;
            this.btnSprawdzKTH.Text = "Sprawdz KTH";
            this.btnSprawdzKTH.UseVisualStyleBackColor = true;
            this.btnSprawdzKTH.Click += new System.EventHandler( this.btnSprawdzKTH_Click );
            // 
            // btnNaprawExtId
            // 
            this.btnNaprawExtId.Location = new System.Drawing.Point( 227, 81 );
            this.btnNaprawExtId.Name = "btnNaprawExtId";
            this.btnNaprawExtId.Size = new System.Drawing.Size( 147, 23 );
            this.btnNaprawExtId.TabIndex = 13;
            this.btnNaprawExtId.Text = "Napraw KTH EXTId";
            this.btnNaprawExtId.UseVisualStyleBackColor = true;
            this.btnNaprawExtId.Click += new System.EventHandler( this.btnNaprawExtId_Click );
            // 
            // chkSprawdzTylkoZFakturami
            // 
            this.chkSprawdzTylkoZFakturami.AutoSize = true;
            this.chkSprawdzTylkoZFakturami.Checked = true;
            this.chkSprawdzTylkoZFakturami.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSprawdzTylkoZFakturami.Location = new System.Drawing.Point( 48, 58 );
            this.chkSprawdzTylkoZFakturami.Name = "chkSprawdzTylkoZFakturami";
            this.chkSprawdzTylkoZFakturami.Size = new System.Drawing.Size( 143, 17 );
            this.chkSprawdzTylkoZFakturami.TabIndex = 14;
            this.chkSprawdzTylkoZFakturami.Text = "Sprawdz tylko z fakurami";
            this.chkSprawdzTylkoZFakturami.UseVisualStyleBackColor = true;
            // 
            // chkDopiszBrakujace
            // 
            this.chkDopiszBrakujace.AutoSize = true;
            this.chkDopiszBrakujace.Checked = true;
            this.chkDopiszBrakujace.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDopiszBrakujace.Location = new System.Drawing.Point( 6, 65 );
            this.chkDopiszBrakujace.Name = "chkDopiszBrakujace";
            this.chkDopiszBrakujace.Size = new System.Drawing.Size( 108, 17 );
            this.chkDopiszBrakujace.TabIndex = 15;
            this.chkDopiszBrakujace.Text = "Dopisz brakujące";
            this.chkDopiszBrakujace.UseVisualStyleBackColor = true;
            this.chkDopiszBrakujace.CheckedChanged += new System.EventHandler( this.chkDopiszBrakujace_CheckedChanged );
            // 
            // rbFakturyFAFaktNag
            // 
            this.rbFakturyFAFaktNag.AutoSize = true;
            this.rbFakturyFAFaktNag.Checked = true;
            this.rbFakturyFAFaktNag.Location = new System.Drawing.Point( 6, 19 );
            this.rbFakturyFAFaktNag.Name = "rbFakturyFAFaktNag";
            this.rbFakturyFAFaktNag.Size = new System.Drawing.Size( 133, 17 );
            this.rbFakturyFAFaktNag.TabIndex = 16;
            this.rbFakturyFAFaktNag.TabStop = true;
            this.rbFakturyFAFaktNag.Text = "Sprawdz w FaFaktNag";
            this.rbFakturyFAFaktNag.UseVisualStyleBackColor = true;
            this.rbFakturyFAFaktNag.CheckedChanged += new System.EventHandler( this.rbFakturyFAFaktNag_CheckedChanged );
            // 
            // rbFakturyXIDokDod
            // 
            this.rbFakturyXIDokDod.AutoSize = true;
            this.rbFakturyXIDokDod.Location = new System.Drawing.Point( 6, 42 );
            this.rbFakturyXIDokDod.Name = "rbFakturyXIDokDod";
            this.rbFakturyXIDokDod.Size = new System.Drawing.Size( 130, 17 );
            this.rbFakturyXIDokDod.TabIndex = 17;
            this.rbFakturyXIDokDod.Text = "Sprawdz w XIDokDod";
            this.rbFakturyXIDokDod.UseVisualStyleBackColor = true;
            this.rbFakturyXIDokDod.CheckedChanged += new System.EventHandler( this.rbFakturyFAFaktNag_CheckedChanged );
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.chkPrzetranDoFK );
            this.groupBox1.Controls.Add( this.chkPoprawNetto );
            this.groupBox1.Controls.Add( this.chkPoprawVAT );
            this.groupBox1.Controls.Add( this.chkDopiszBrakujace );
            this.groupBox1.Controls.Add( this.rbFakturyXIDokDod );
            this.groupBox1.Controls.Add( this.btnWczytajFaktury );
            this.groupBox1.Controls.Add( this.rbFakturyFAFaktNag );
            this.groupBox1.Location = new System.Drawing.Point( 240, 238 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 215, 232 );
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Faktury";
            // 
            // chkPrzetranDoFK
            // 
            this.chkPrzetranDoFK.AutoSize = true;
            this.chkPrzetranDoFK.Location = new System.Drawing.Point( 17, 88 );
            this.chkPrzetranDoFK.Name = "chkPrzetranDoFK";
            this.chkPrzetranDoFK.Size = new System.Drawing.Size( 189, 17 );
            this.chkPrzetranDoFK.TabIndex = 20;
            this.chkPrzetranDoFK.Text = "Dopisane ustaw PrzetranDoFK = 1";
            this.chkPrzetranDoFK.UseVisualStyleBackColor = true;
            // 
            // chkPoprawNetto
            // 
            this.chkPoprawNetto.AutoSize = true;
            this.chkPoprawNetto.Location = new System.Drawing.Point( 6, 114 );
            this.chkPoprawNetto.Name = "chkPoprawNetto";
            this.chkPoprawNetto.Size = new System.Drawing.Size( 160, 17 );
            this.chkPoprawNetto.TabIndex = 19;
            this.chkPoprawNetto.Text = "W istniejących popraw netto";
            this.chkPoprawNetto.UseVisualStyleBackColor = true;
            // 
            // chkPoprawVAT
            // 
            this.chkPoprawVAT.AutoSize = true;
            this.chkPoprawVAT.Location = new System.Drawing.Point( 6, 137 );
            this.chkPoprawVAT.Name = "chkPoprawVAT";
            this.chkPoprawVAT.Size = new System.Drawing.Size( 157, 17 );
            this.chkPoprawVAT.TabIndex = 18;
            this.chkPoprawVAT.Text = "W istniejących popraw VAT";
            this.chkPoprawVAT.UseVisualStyleBackColor = true;
            // 
            // btnPrzekazZaplaty
            // 
            this.btnPrzekazZaplaty.Location = new System.Drawing.Point( 16, 58 );
            this.btnPrzekazZaplaty.Name = "btnPrzekazZaplaty";
            this.btnPrzekazZaplaty.Size = new System.Drawing.Size( 255, 23 );
            this.btnPrzekazZaplaty.TabIndex = 19;
            this.btnPrzekazZaplaty.Text = "Przekaż do SolroTor";
            this.btnPrzekazZaplaty.UseVisualStyleBackColor = true;
            this.btnPrzekazZaplaty.Click += new System.EventHandler( this.btnPrzekazZaplaty_Click );
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.btnPrzeliczFakturyZaplaconoSolroTor );
            this.groupBox2.Controls.Add( this.label6 );
            this.groupBox2.Controls.Add( this.btnPrzekazZaplaty );
            this.groupBox2.Location = new System.Drawing.Point( 12, 488 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 443, 127 );
            this.groupBox2.TabIndex = 20;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Zapłaty";
            // 
            // btnPrzeliczFakturyZaplaconoSolroTor
            // 
            this.btnPrzeliczFakturyZaplaconoSolroTor.Location = new System.Drawing.Point( 16, 87 );
            this.btnPrzeliczFakturyZaplaconoSolroTor.Name = "btnPrzeliczFakturyZaplaconoSolroTor";
            this.btnPrzeliczFakturyZaplaconoSolroTor.Size = new System.Drawing.Size( 255, 23 );
            this.btnPrzeliczFakturyZaplaconoSolroTor.TabIndex = 21;
            this.btnPrzeliczFakturyZaplaconoSolroTor.Text = "Fakt. wylicz \"WARTOSCZAPLACONO\"";
            this.btnPrzeliczFakturyZaplaconoSolroTor.UseVisualStyleBackColor = true;
            this.btnPrzeliczFakturyZaplaconoSolroTor.Click += new System.EventHandler( this.btnPrzeliczFakturyZaplaconoSolroTor_Click );
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point( 13, 27 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 302, 13 );
            this.label6.TabIndex = 20;
            this.label6.Text = "Przekaż wszystkie nieprzekazane zapłaty z FKRSAquaZaplaty";
            // 
            // btnPorownanie
            // 
            this.btnPorownanie.Location = new System.Drawing.Point( 757, 48 );
            this.btnPorownanie.Name = "btnPorownanie";
            this.btnPorownanie.Size = new System.Drawing.Size( 140, 23 );
            this.btnPorownanie.TabIndex = 21;
            this.btnPorownanie.Text = "Porównanie";
            this.btnPorownanie.UseVisualStyleBackColor = true;
            this.btnPorownanie.Click += new System.EventHandler( this.btnPorownanie_Click );
            // 
            // numIloscZnakowKth
            // 
            this.numIloscZnakowKth.Location = new System.Drawing.Point( 232, 27 );
            this.numIloscZnakowKth.Name = "numIloscZnakowKth";
            this.numIloscZnakowKth.Size = new System.Drawing.Size( 120, 20 );
            this.numIloscZnakowKth.TabIndex = 22;
            this.numIloscZnakowKth.Value = new decimal( new int[] { 3, 0, 0, 0 } );
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point( 45, 29 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 143, 13 );
            this.label7.TabIndex = 23;
            this.label7.Text = "Ilość znaków słownika KTH:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add( this.label7 );
            this.groupBox3.Controls.Add( this.btnSprawdzKTH );
            this.groupBox3.Controls.Add( this.numIloscZnakowKth );
            this.groupBox3.Controls.Add( this.btnNaprawExtId );
            this.groupBox3.Controls.Add( this.chkSprawdzTylkoZFakturami );
            this.groupBox3.Location = new System.Drawing.Point( 28, 95 );
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size( 427, 138 );
            this.groupBox3.TabIndex = 24;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Kontrahenci";
            // 
            // rbRokMiesiacRSWgNumeruFakt
            // 
            this.rbRokMiesiacRSWgNumeruFakt.AutoSize = true;
            this.rbRokMiesiacRSWgNumeruFakt.Location = new System.Drawing.Point( 10, 20 );
            this.rbRokMiesiacRSWgNumeruFakt.Name = "rbRokMiesiacRSWgNumeruFakt";
            this.rbRokMiesiacRSWgNumeruFakt.Size = new System.Drawing.Size( 126, 17 );
            this.rbRokMiesiacRSWgNumeruFakt.TabIndex = 22;
            this.rbRokMiesiacRSWgNumeruFakt.Text = "Według numeru fakt.";
            this.rbRokMiesiacRSWgNumeruFakt.UseVisualStyleBackColor = true;
            // 
            // rbRokMiesiacRSWgDatyWystaw
            // 
            this.rbRokMiesiacRSWgDatyWystaw.AutoSize = true;
            this.rbRokMiesiacRSWgDatyWystaw.Checked = true;
            this.rbRokMiesiacRSWgDatyWystaw.Location = new System.Drawing.Point( 10, 43 );
            this.rbRokMiesiacRSWgDatyWystaw.Name = "rbRokMiesiacRSWgDatyWystaw";
            this.rbRokMiesiacRSWgDatyWystaw.Size = new System.Drawing.Size( 128, 17 );
            this.rbRokMiesiacRSWgDatyWystaw.TabIndex = 22;
            this.rbRokMiesiacRSWgDatyWystaw.TabStop = true;
            this.rbRokMiesiacRSWgDatyWystaw.Text = "Według daty wystaw.";
            this.rbRokMiesiacRSWgDatyWystaw.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add( this.rbRokMiesiacRSWgNumeruFakt );
            this.groupBox4.Controls.Add( this.rbRokMiesiacRSWgDatyWystaw );
            this.groupBox4.Location = new System.Drawing.Point( 28, 332 );
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size( 200, 72 );
            this.groupBox4.TabIndex = 25;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Wyznacz rok i miesiąc w SolroTor";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add( this.numIndexCzlonu );
            this.groupBox5.Controls.Add( this.label9 );
            this.groupBox5.Controls.Add( this.txtSeparator );
            this.groupBox5.Controls.Add( this.label8 );
            this.groupBox5.Location = new System.Drawing.Point( 28, 410 );
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size( 200, 72 );
            this.groupBox5.TabIndex = 26;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Wyznacz numer w SolroTor";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point( 9, 22 );
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size( 56, 13 );
            this.label8.TabIndex = 0;
            this.label8.Text = "Separator:";
            // 
            // txtSeparator
            // 
            this.txtSeparator.Location = new System.Drawing.Point( 85, 19 );
            this.txtSeparator.Name = "txtSeparator";
            this.txtSeparator.Size = new System.Drawing.Size( 34, 20 );
            this.txtSeparator.TabIndex = 1;
            this.txtSeparator.Text = "/";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point( 9, 47 );
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size( 132, 13 );
            this.label9.TabIndex = 2;
            this.label9.Text = "Indeks członu z numerem:";
            // 
            // numIndexCzlonu
            // 
            this.numIndexCzlonu.Location = new System.Drawing.Point( 154, 45 );
            this.numIndexCzlonu.Maximum = new decimal( new int[] { 12, 0, 0, 0 } );
            this.numIndexCzlonu.Name = "numIndexCzlonu";
            this.numIndexCzlonu.Size = new System.Drawing.Size( 41, 20 );
            this.numIndexCzlonu.TabIndex = 27;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 945, 651 );
            this.Controls.Add( this.groupBox5 );
            this.Controls.Add( this.groupBox4 );
            this.Controls.Add( this.groupBox3 );
            this.Controls.Add( this.btnPorownanie );
            this.Controls.Add( this.groupBox2 );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.txtConnectionStringINFRA );
            this.Controls.Add( this.label5 );
            this.Controls.Add( this.txtLog );
            this.Controls.Add( this.numMiesiac );
            this.Controls.Add( this.numRok );
            this.Controls.Add( this.txtRejestrRS );
            this.Controls.Add( this.label4 );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.txtConnectionStringRS );
            this.Controls.Add( this.label1 );
            this.Name = "Form1";
            this.Text = "SolroTorSync 2022-10-12";
            this.Load += new System.EventHandler( this.Form1_Load );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.numRok ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.numMiesiac ) ).EndInit();
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.numIloscZnakowKth ) ).EndInit();
            this.groupBox3.ResumeLayout( false );
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout( false );
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout( false );
            this.groupBox5.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.numIndexCzlonu ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnWczytajFaktury;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtConnectionStringRS;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRejestrRS;
        private System.Windows.Forms.NumericUpDown numRok;
        private System.Windows.Forms.NumericUpDown numMiesiac;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtConnectionStringINFRA;
        private System.Windows.Forms.Button btnSprawdzKTH;
        private System.Windows.Forms.Button btnNaprawExtId;
        private System.Windows.Forms.CheckBox chkSprawdzTylkoZFakturami;
        private System.Windows.Forms.CheckBox chkDopiszBrakujace;
        private System.Windows.Forms.RadioButton rbFakturyFAFaktNag;
        private System.Windows.Forms.RadioButton rbFakturyXIDokDod;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkPoprawVAT;
        private System.Windows.Forms.CheckBox chkPoprawNetto;
        private System.Windows.Forms.Button btnPrzekazZaplaty;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnPorownanie;
        private System.Windows.Forms.Button btnPrzeliczFakturyZaplaconoSolroTor;
        private System.Windows.Forms.NumericUpDown numIloscZnakowKth;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkPrzetranDoFK;
        private System.Windows.Forms.RadioButton rbRokMiesiacRSWgNumeruFakt;
        private System.Windows.Forms.RadioButton rbRokMiesiacRSWgDatyWystaw;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.NumericUpDown numIndexCzlonu;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtSeparator;
        private System.Windows.Forms.Label label8;
    }
}
