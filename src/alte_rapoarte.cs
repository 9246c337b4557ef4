/*
 * Creates every control of a fifteen-tab report window, configures the first tab, then calls four
 * further setup methods in order.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Joaqs.UI;

namespace SELNODEX
{
	public partial class alte_rapoarte : System.Windows.Forms.Form
	{
		private void InitializeComponent()
        {
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageRL = new System.Windows.Forms.TabPage();
			this.afaratoo = new Joaqs.UI.XpCheckBox();
			this.panalak = new Joaqs.UI.XpDateTimePicker();
			this.xpButton28 = new Joaqs.UI.XpButton();
			this.xpButton24 = new Joaqs.UI.XpButton();
			this.container = new System.Windows.Forms.RichTextBox();
			this.lst_grupuri = new System.Windows.Forms.ListView();
			this.columnHeader81 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader82 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.lst_masini = new System.Windows.Forms.ListView();
			this.columnHeader83 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader84 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.grupuri_subgrupuri = new System.Windows.Forms.ListView();
			this.columnHeader85 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader86 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.subgrupuri_masini = new System.Windows.Forms.ListView();
			this.columnHeader87 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader88 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.lst_subgrupuri = new System.Windows.Forms.ListView();
			this.columnHeader89 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader90 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.firme = new System.Windows.Forms.ListView();
			this.columnHeader91 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader92 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.l_sg1 = new System.Windows.Forms.Label();
			this.l_g1 = new System.Windows.Forms.Label();
			this.subgrup1 = new System.Windows.Forms.ComboBox();
			this.grup1 = new System.Windows.Forms.ComboBox();
			this.listView3 = new System.Windows.Forms.ListView();
			this.columnHeader21 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader23 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader24 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader25 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader26 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader27 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader28 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader29 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader240 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.label55 = new System.Windows.Forms.Label();
			this.points_car = new System.Windows.Forms.ListView();
			this.columnHeader419 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader420 = new System.Windows.Forms.ColumnHeader();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.interval = new Joaqs.UI.XpComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.zile = new System.Windows.Forms.ListView();
			this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader162 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader163 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.from = new Joaqs.UI.XpDateTimePicker();


			this.EndDatePicker = new Joaqs.UI.XpDateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.h1 = new Joaqs.UI.XpDateTimePicker();
			this.h2 = new Joaqs.UI.XpDateTimePicker();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.listView2 = new System.Windows.Forms.ListView();
			this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader9 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader10 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader11 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader12 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader13 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader20 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader239 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.tabPageFP = new System.Windows.Forms.TabPage();
			this.xpButton55 = new Joaqs.UI.XpButton();
			this.xpButton52 = new Joaqs.UI.XpButton();
			this.nucol = new System.Windows.Forms.NumericUpDown();
			this.col2 = new System.Windows.Forms.ListView();
			this.columnHeader271 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader272 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader273 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader274 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.col1 = new System.Windows.Forms.ListView();
			this.columnHeader267 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader268 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader269 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader270 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton51 = new Joaqs.UI.XpButton();
			this.detaliat = new Joaqs.UI.XpCheckBox();
			this.sinteza = new System.Windows.Forms.ListView();
			this.columnHeader242 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader243 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader244 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader245 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader246 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader247 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader248 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader249 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader250 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader251 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader252 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton45 = new Joaqs.UI.XpButton();
			this.label123 = new System.Windows.Forms.Label();
			this.label107 = new System.Windows.Forms.Label();
			this.label106 = new System.Windows.Forms.Label();
			this.label105 = new System.Windows.Forms.Label();
			this.label104 = new System.Windows.Forms.Label();
			this.label103 = new System.Windows.Forms.Label();
			this.dist_adresa = new System.Windows.Forms.NumericUpDown();
			this.vit_med = new System.Windows.Forms.NumericUpDown();
			this.dist_parcursa = new System.Windows.Forms.NumericUpDown();
			this.durstat = new System.Windows.Forms.NumericUpDown();
			this.dist_ld = new System.Windows.Forms.NumericUpDown();
			this.timp_depls = new System.Windows.Forms.NumericUpDown();
			this.cb_durstat = new System.Windows.Forms.CheckBox();
			this.cb_distld = new System.Windows.Forms.CheckBox();
			this.cb_vitm = new System.Windows.Forms.CheckBox();
			this.cb_distp = new System.Windows.Forms.CheckBox();
			this.cb_depls = new System.Windows.Forms.CheckBox();
			this.cb_adresa = new System.Windows.Forms.CheckBox();
			this.xpButton36 = new Joaqs.UI.XpButton();
			this.kmltext = new System.Windows.Forms.RichTextBox();
			this.xpButton32 = new Joaqs.UI.XpButton();
			this.label96 = new System.Windows.Forms.Label();
			this.subgrup2 = new System.Windows.Forms.ComboBox();
			this.grup2 = new System.Windows.Forms.ComboBox();
			this.poz_car2 = new System.Windows.Forms.ListView();
			this.columnHeader54 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader55 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton8 = new Joaqs.UI.XpButton();
			this.pozstatto = new Joaqs.UI.XpDateTimePicker();
			this.xpButton44 = new Joaqs.UI.XpButton();
			this.points_car2 = new System.Windows.Forms.ListView();
			this.columnHeader14 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader15 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.points_list = new System.Windows.Forms.ListView();
			this.columnHeader413 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader414 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader415 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader416 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader417 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader418 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader16 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader17 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader18 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader19 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader231 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.points_from = new Joaqs.UI.XpDateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.label56 = new System.Windows.Forms.Label();
			this.label122 = new System.Windows.Forms.Label();
			this.label101 = new System.Windows.Forms.Label();
			this.label100 = new System.Windows.Forms.Label();
			this.label99 = new System.Windows.Forms.Label();
			this.label98 = new System.Windows.Forms.Label();
			this.label97 = new System.Windows.Forms.Label();
			this.label57 = new System.Windows.Forms.Label();
			this.points_to = new Joaqs.UI.XpDateTimePicker();
			this.label22 = new System.Windows.Forms.Label();
			this.pozstatfrom = new Joaqs.UI.XpDateTimePicker();
			this.intermediare = new Joaqs.UI.XpDateTimePicker();
			this.carcur = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label58 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label120 = new System.Windows.Forms.Label();
			this.label119 = new System.Windows.Forms.Label();
			this.label121 = new System.Windows.Forms.Label();
			this.label102 = new System.Windows.Forms.Label();
			this.label109 = new System.Windows.Forms.Label();
			this.label118 = new System.Windows.Forms.Label();
			this.tabPageSENZ = new System.Windows.Forms.TabPage();
			this.xpButton56 = new Joaqs.UI.XpButton();
			this.xpButton43 = new Joaqs.UI.XpButton();
			this.lunisenz = new Joaqs.UI.XpDateTimePicker();
			this.alteled_chb = new Joaqs.UI.XpCheckBox();
			this.pompad_chb = new Joaqs.UI.XpCheckBox();
			this.marfad_chb = new Joaqs.UI.XpCheckBox();
			this.benzinad_chb = new Joaqs.UI.XpCheckBox();
			this.motord_chb = new Joaqs.UI.XpCheckBox();
			this.altelei_chb = new Joaqs.UI.XpCheckBox();
			this.pompai_chb = new Joaqs.UI.XpCheckBox();
			this.marfai_chb = new Joaqs.UI.XpCheckBox();
			this.benzinai_chb = new Joaqs.UI.XpCheckBox();
			this.motori_chb = new Joaqs.UI.XpCheckBox();
			this.altele_chb = new Joaqs.UI.XpCheckBox();
			this.pompa_chb = new Joaqs.UI.XpCheckBox();
			this.marfa_chb = new Joaqs.UI.XpCheckBox();
			this.benzina_chb = new Joaqs.UI.XpCheckBox();
			this.motor_chb = new Joaqs.UI.XpCheckBox();
			this.xpButton27 = new Joaqs.UI.XpButton();
			this.xpButton26 = new Joaqs.UI.XpButton();
			this.label5 = new System.Windows.Forms.Label();
			this.grupuri_geof = new Joaqs.UI.XpComboBox();
			this.xpButton25 = new Joaqs.UI.XpButton();
			this.pozsenzfrom = new Joaqs.UI.XpDateTimePicker();
			this.intermediate = new Joaqs.UI.XpDateTimePicker();
			this.carcur2 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.listView3_s = new System.Windows.Forms.ListView();
			this.columnHeader22 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader30 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader31 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader165 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.listView1_s = new System.Windows.Forms.ListView();
			this.columnHeader37 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader38 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader39 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader40 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton50 = new Joaqs.UI.XpButton();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.label7 = new System.Windows.Forms.Label();
			this.points_car_s = new System.Windows.Forms.ListView();
			this.columnHeader41 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader42 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.interval_s = new Joaqs.UI.XpComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.zile_s = new System.Windows.Forms.ListView();
			this.columnHeader43 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.from_s = new Joaqs.UI.XpDateTimePicker();
			this.to_s = new Joaqs.UI.XpDateTimePicker();
			this.label9 = new System.Windows.Forms.Label();
			this.h1_s = new Joaqs.UI.XpDateTimePicker();
			this.h2_s = new Joaqs.UI.XpDateTimePicker();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.label10 = new System.Windows.Forms.Label();
			this.listView2_s = new System.Windows.Forms.ListView();
			this.columnHeader44 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader45 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader46 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader47 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader164 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton4 = new Joaqs.UI.XpButton();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.poz_cars = new System.Windows.Forms.ListView();
			this.columnHeader52 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader53 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton7 = new Joaqs.UI.XpButton();
			this.label20 = new System.Windows.Forms.Label();
			this.pozsenzto = new Joaqs.UI.XpDateTimePicker();
			this.tabPageLOC = new System.Windows.Forms.TabPage();
			this.xpButton57 = new Joaqs.UI.XpButton();
			this.xpButton40 = new Joaqs.UI.XpButton();
			this.limextraurb = new System.Windows.Forms.NumericUpDown();
			this.limurb = new System.Windows.Forms.NumericUpDown();
			this.zonac = new System.Windows.Forms.Label();
			this.orase_zonac = new System.Windows.Forms.ListView();
			this.columnHeader34 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader35 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton5 = new Joaqs.UI.XpButton();
			this.loco_cars = new System.Windows.Forms.ListView();
			this.columnHeader32 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader33 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.label93 = new System.Windows.Forms.Label();
			this.loco_from = new Joaqs.UI.XpDateTimePicker();
			this.label92 = new System.Windows.Forms.Label();
			this.label91 = new System.Windows.Forms.Label();
			this.label90 = new System.Windows.Forms.Label();
			this.label89 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.loco_to = new Joaqs.UI.XpDateTimePicker();
			this.vizite = new System.Windows.Forms.ListView();
			this.columnHeader36 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader48 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader49 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.tabPageRM = new System.Windows.Forms.TabPage();
			this.gtext = new System.Windows.Forms.RichTextBox();
			this.xpButton29 = new Joaqs.UI.XpButton();
			this.xpButton19 = new Joaqs.UI.XpButton();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.regac = new System.Windows.Forms.ListView();
			this.columnHeader79 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader80 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton10 = new Joaqs.UI.XpButton();
			this.etalon = new Joaqs.UI.XpComboBox();
			this.dailyResultsListView = new System.Windows.Forms.ListView();
			this.columnHeader72 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader73 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader74 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader75 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader76 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader77 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader78 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton9 = new Joaqs.UI.XpButton();
			this.DayPicker = new Joaqs.UI.XpDateTimePicker();
			this.listView4 = new System.Windows.Forms.ListView();
			this.columnHeader67 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader68 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader69 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader70 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader71 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.amin = new System.Windows.Forms.NumericUpDown();
			this.xpButton6 = new Joaqs.UI.XpButton();
			this.regim_cars = new System.Windows.Forms.ListView();
			this.columnHeader50 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader51 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.regim_from = new Joaqs.UI.XpDateTimePicker();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.regim_to = new Joaqs.UI.XpDateTimePicker();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.amax = new System.Windows.Forms.NumericUpDown();
			this.lst_regim = new System.Windows.Forms.ListView();
			this.columnHeader56 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader57 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader58 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader59 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader60 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader61 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader62 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader63 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader64 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader65 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader66 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.label27 = new System.Windows.Forms.Label();
			this.from_compar = new Joaqs.UI.XpDateTimePicker();
			this.to_compar = new Joaqs.UI.XpDateTimePicker();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.tipcomparatie = new Joaqs.UI.XpComboBox();
			this.label31 = new System.Windows.Forms.Label();
			this.regvit = new System.Windows.Forms.ListView();
			this.columnHeader102 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader103 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton14 = new Joaqs.UI.XpButton();
			this.xpButton15 = new Joaqs.UI.XpButton();
			this.label52 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.tabPageRD = new System.Windows.Forms.TabPage();
			this.label34 = new System.Windows.Forms.Label();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.xpButton42 = new Joaqs.UI.XpButton();
			this.inputTextBox4 = new Joaqs.UI.InputTextBox();
			this.ore_intarziate = new System.Windows.Forms.NumericUpDown();
			this.lista_mf = new Joaqs.UI.XpComboBox();
			this.lista_tip = new Joaqs.UI.XpComboBox();
			this.checkdelay = new Joaqs.UI.XpCheckBox();
			this.checkmf = new Joaqs.UI.XpCheckBox();
			this.checktip = new Joaqs.UI.XpCheckBox();
			this.xpButton41 = new Joaqs.UI.XpButton();
			this.pass = new Joaqs.UI.InputTextBox();
			this.user = new Joaqs.UI.InputTextBox();
			this.label42 = new System.Windows.Forms.Label();
			this.listView5 = new System.Windows.Forms.ListView();
			this.columnHeader93 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader94 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.button2 = new Joaqs.UI.XpButton();
			this.from_disp = new System.Windows.Forms.DateTimePicker();
			this.label95 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.to_disp = new System.Windows.Forms.DateTimePicker();
			this.label94 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.alive = new System.Windows.Forms.ListView();
			this.columnHeader232 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader235 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader238 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader236 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader237 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.listView6 = new System.Windows.Forms.ListView();
			this.columnHeader99 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader100 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader101 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.button1 = new Joaqs.UI.XpButton();
			this.tabPageDIV = new System.Windows.Forms.TabPage();
			this.checkBox8 = new System.Windows.Forms.CheckBox();
			this.xpButton13 = new Joaqs.UI.XpButton();
			this.action_from = new Joaqs.UI.XpDateTimePicker();
			this.label40 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.action_to = new Joaqs.UI.XpDateTimePicker();
			this.xpButton11 = new Joaqs.UI.XpButton();
			this.lista_actiuni = new System.Windows.Forms.ListView();
			this.columnHeader95 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader96 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader97 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader98 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.adresa_actiune = new Joaqs.UI.InputTextBox();
			this.tip_raport = new Joaqs.UI.XpComboBox();
			this.label36 = new System.Windows.Forms.Label();
			this.tip_actiune = new Joaqs.UI.XpComboBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.xpButton12 = new Joaqs.UI.XpButton();
			this.car_actiune = new Joaqs.UI.XpComboBox();
			this.label39 = new System.Windows.Forms.Label();
			this.tabPageCV = new System.Windows.Forms.TabPage();
			this.geofs_group = new System.Windows.Forms.ListView();
			this.columnHeader116 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader117 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader118 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.checkBox10 = new System.Windows.Forms.CheckBox();
			this.label47 = new System.Windows.Forms.Label();
			this.xpButton16 = new Joaqs.UI.XpButton();
			this.geof_cars = new System.Windows.Forms.ListView();
			this.columnHeader104 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader105 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.checkBox9 = new System.Windows.Forms.CheckBox();
			this.geofenceResultListView = new System.Windows.Forms.ListView();
			this.columnHeader106 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader107 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader108 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader112 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader109 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader110 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader111 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.geof_from = new Joaqs.UI.XpDateTimePicker();
			this.label43 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.geof_to = new Joaqs.UI.XpDateTimePicker();
			this.label46 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.xpButton17 = new Joaqs.UI.XpButton();
			this.tabPagePT = new System.Windows.Forms.TabPage();
			this.richTextBox2 = new System.Windows.Forms.RichTextBox();
			this.evlist = new System.Windows.Forms.ListView();
			this.columnHeader148 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader149 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader150 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.punctele = new System.Windows.Forms.ListView();
			this.columnHeader128 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader129 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader130 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader139 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader141 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader142 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader143 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader144 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader145 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader146 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader147 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.label51 = new System.Windows.Forms.Label();
			this.points_list3 = new System.Windows.Forms.ListView();
			this.columnHeader115 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader119 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader120 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader121 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader122 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader123 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader124 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader125 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader152 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader153 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader126 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader151 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader127 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.points_car3 = new System.Windows.Forms.ListView();
			this.columnHeader113 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader114 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.checkBox11 = new System.Windows.Forms.CheckBox();
			this.points_group3 = new Joaqs.UI.XpComboBox();
			this.points_from3 = new Joaqs.UI.XpDateTimePicker();
			this.label54 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			this.points_to3 = new Joaqs.UI.XpDateTimePicker();
			this.points_print = new Joaqs.UI.XpButton();
			this.tabPageSL = new System.Windows.Forms.TabPage();
			this.label60 = new System.Windows.Forms.Label();
			this.label59 = new System.Windows.Forms.Label();
			this.igpss = new System.Windows.Forms.ListView();
			this.columnHeader166 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader167 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader168 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader169 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader170 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader182 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader183 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader184 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader185 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader186 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader187 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader188 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader189 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader190 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader191 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader192 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader193 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader194 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader195 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader196 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader197 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader241 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton30 = new Joaqs.UI.XpButton();
			this.ilogs = new System.Windows.Forms.ListView();
			this.columnHeader154 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader155 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader156 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader157 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader158 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.igps_to = new Joaqs.UI.XpDateTimePicker();
			this.xpButton18 = new Joaqs.UI.XpButton();
			this.igps_from = new Joaqs.UI.XpDateTimePicker();
			this.ilog_to = new Joaqs.UI.XpDateTimePicker();
			this.ilog_from = new Joaqs.UI.XpDateTimePicker();
			this.tabPageSA = new System.Windows.Forms.TabPage();
			this.xpButton54 = new Joaqs.UI.XpButton();
			this.poz_analog = new System.Windows.Forms.ListView();
			this.columnHeader275 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader276 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader277 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader278 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader279 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader280 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton23 = new Joaqs.UI.XpButton();
			this.xpButton33 = new Joaqs.UI.XpButton();
			this.xpButton22 = new Joaqs.UI.XpButton();
			this.analoglist = new System.Windows.Forms.ListView();
			this.columnHeader159 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader160 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader161 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.inputTextBox1 = new Joaqs.UI.InputTextBox();
			this.panala_analogday = new Joaqs.UI.XpDateTimePicker();
			this.dela_analogday = new Joaqs.UI.XpDateTimePicker();
			this.analogcar = new Joaqs.UI.XpComboBox();
			this.xpButton21 = new Joaqs.UI.XpButton();
			this.inputTextBox5 = new Joaqs.UI.InputTextBox();
			this.xpButton20 = new Joaqs.UI.XpButton();
			this.inputTextBox2 = new Joaqs.UI.InputTextBox();
			this.inputTextBox3 = new Joaqs.UI.InputTextBox();
			this.analogsenzor = new Joaqs.UI.XpComboBox();
			this.tabPageSINT = new System.Windows.Forms.TabPage();
			this.xpButton53 = new Joaqs.UI.XpButton();
			this.checkBox12 = new System.Windows.Forms.CheckBox();
			this.xpButton35 = new Joaqs.UI.XpButton();
			this.lista_sinteze = new System.Windows.Forms.ListView();
			this.columnHeader173 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader174 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader175 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader176 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader177 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader178 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader179 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader180 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader181 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton34 = new Joaqs.UI.XpButton();
			this.consum_sinteze = new Joaqs.UI.XpCheckBox();
			this.km_sinteze = new Joaqs.UI.XpCheckBox();
			this.label63 = new System.Windows.Forms.Label();
			this.label64 = new System.Windows.Forms.Label();
			this.subgrup_sinteze = new System.Windows.Forms.ComboBox();
			this.grup_sinteze = new System.Windows.Forms.ComboBox();
			this.masini_sinteze = new System.Windows.Forms.ListView();
			this.columnHeader171 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader172 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.select_sinteze = new System.Windows.Forms.CheckBox();
			this.label65 = new System.Windows.Forms.Label();
			this.label61 = new System.Windows.Forms.Label();
			this.dela_sinteze = new Joaqs.UI.XpDateTimePicker();
			this.panala_sinteze = new Joaqs.UI.XpDateTimePicker();
			this.label62 = new System.Windows.Forms.Label();
			this.tabPageMEYE = new System.Windows.Forms.TabPage();
			this.dmax_me = new System.Windows.Forms.NumericUpDown();
			this.vmin_me = new System.Windows.Forms.NumericUpDown();
			this.carcur_me = new System.Windows.Forms.Label();
			this.label76 = new System.Windows.Forms.Label();
			this.label74 = new System.Windows.Forms.Label();
			this.label75 = new System.Windows.Forms.Label();
			this.pozmefrom = new Joaqs.UI.XpDateTimePicker();
			this.inter_me = new Joaqs.UI.XpDateTimePicker();
			this.me_cars = new System.Windows.Forms.ListView();
			this.columnHeader215 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader216 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton37 = new Joaqs.UI.XpButton();
			this.label73 = new System.Windows.Forms.Label();
			this.pozmeto = new Joaqs.UI.XpDateTimePicker();
			this.xpButton31 = new Joaqs.UI.XpButton();
			this.listev_me = new System.Windows.Forms.ListView();
			this.columnHeader203 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader204 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader205 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader212 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader209 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader210 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader211 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader213 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader214 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader221 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.sint_ev = new System.Windows.Forms.ListView();
			this.columnHeader218 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader219 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader220 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.events_me = new System.Windows.Forms.ListView();
			this.columnHeader200 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader201 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader202 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader217 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.checkBox13 = new System.Windows.Forms.CheckBox();
			this.carlist_me = new System.Windows.Forms.ListView();
			this.columnHeader198 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader199 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.label72 = new System.Windows.Forms.Label();
			this.label71 = new System.Windows.Forms.Label();
			this.carcheck = new System.Windows.Forms.CheckBox();
			this.label66 = new System.Windows.Forms.Label();
			this.dela_me = new Joaqs.UI.XpDateTimePicker();
			this.label87 = new System.Windows.Forms.Label();
			this.label88 = new System.Windows.Forms.Label();
			this.label77 = new System.Windows.Forms.Label();
			this.panala_me = new Joaqs.UI.XpDateTimePicker();
			this.label70 = new System.Windows.Forms.Label();
			this.subgrup_me = new System.Windows.Forms.ComboBox();
			this.grup_me = new System.Windows.Forms.ComboBox();
			this.label69 = new System.Windows.Forms.Label();
			this.label68 = new System.Windows.Forms.Label();
			this.label67 = new System.Windows.Forms.Label();
			this.tabPageTEMP = new System.Windows.Forms.TabPage();
			this.label86 = new System.Windows.Forms.Label();
			this.listev_tc = new System.Windows.Forms.ListView();
			this.columnHeader226 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader227 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader228 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader229 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader230 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader233 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader234 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.carcur_tc = new System.Windows.Forms.Label();
			this.label78 = new System.Windows.Forms.Label();
			this.label79 = new System.Windows.Forms.Label();
			this.label80 = new System.Windows.Forms.Label();
			this.poztcfrom = new Joaqs.UI.XpDateTimePicker();
			this.inter_tc = new Joaqs.UI.XpDateTimePicker();
			this.tc_cars = new System.Windows.Forms.ListView();
			this.columnHeader222 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader223 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton38 = new Joaqs.UI.XpButton();
			this.label81 = new System.Windows.Forms.Label();
			this.poztcto = new Joaqs.UI.XpDateTimePicker();
			this.xpButton39 = new Joaqs.UI.XpButton();
			this.carlist_tc = new System.Windows.Forms.ListView();
			this.columnHeader224 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader225 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.cartcceck = new System.Windows.Forms.CheckBox();
			this.dela_tc = new Joaqs.UI.XpDateTimePicker();
			this.label82 = new System.Windows.Forms.Label();
			this.label83 = new System.Windows.Forms.Label();
			this.panala_tc = new Joaqs.UI.XpDateTimePicker();
			this.label84 = new System.Windows.Forms.Label();
			this.label85 = new System.Windows.Forms.Label();
			this.subgrup_tc = new System.Windows.Forms.ComboBox();
			this.grup_tc = new System.Windows.Forms.ComboBox();
			this.tabPageSOND = new System.Windows.Forms.TabPage();
			this.lucru = new System.Windows.Forms.ListView();
			this.columnHeader265 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader266 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton49 = new Joaqs.UI.XpButton();
			this.xpButton48 = new Joaqs.UI.XpButton();
			this.label108 = new System.Windows.Forms.Label();
			this.listev_sonda = new System.Windows.Forms.ListView();
			this.columnHeader253 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader254 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader255 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader264 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader256 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader257 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader258 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader259 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.carcur_sonda = new System.Windows.Forms.Label();
			this.label110 = new System.Windows.Forms.Label();
			this.label111 = new System.Windows.Forms.Label();
			this.label112 = new System.Windows.Forms.Label();
			this.pozsondafrom = new Joaqs.UI.XpDateTimePicker();
			this.inter_sonda = new Joaqs.UI.XpDateTimePicker();
			this.sonda_cars = new System.Windows.Forms.ListView();
			this.columnHeader260 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader261 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.xpButton46 = new Joaqs.UI.XpButton();
			this.label113 = new System.Windows.Forms.Label();
			this.pozsondato = new Joaqs.UI.XpDateTimePicker();
			this.xpButton47 = new Joaqs.UI.XpButton();
			this.carlist_sonda = new System.Windows.Forms.ListView();
			this.columnHeader262 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader263 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.carsondaceck = new System.Windows.Forms.CheckBox();
			this.dela_sonda = new Joaqs.UI.XpDateTimePicker();
			this.label114 = new System.Windows.Forms.Label();
			this.label115 = new System.Windows.Forms.Label();
			this.panala_sonda = new Joaqs.UI.XpDateTimePicker();
			this.label116 = new System.Windows.Forms.Label();
			this.label117 = new System.Windows.Forms.Label();
			this.subgrup_sonda = new System.Windows.Forms.ComboBox();
			this.grup_sonda = new System.Windows.Forms.ComboBox();
			this.columnHeader207 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader208 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader140 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader206 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader133 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader134 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader135 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader136 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader131 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader132 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader137 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader138 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.tip = new Joaqs.UI.XpComboBox();
			this.tabControl1.SuspendLayout();
			this.tabPageRL.SuspendLayout();
			this.tabPageFP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nucol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dist_adresa)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vit_med)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dist_parcursa)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.durstat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dist_ld)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timp_depls)).BeginInit();
			this.tabPageSENZ.SuspendLayout();
			this.tabPageLOC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.limextraurb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.limurb)).BeginInit();
			this.tabPageRM.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.amin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.amax)).BeginInit();
			this.tabPageRD.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ore_intarziate)).BeginInit();
			this.tabPageDIV.SuspendLayout();
			this.tabPageCV.SuspendLayout();
			this.tabPagePT.SuspendLayout();
			this.tabPageSL.SuspendLayout();
			this.tabPageSA.SuspendLayout();
			this.tabPageSINT.SuspendLayout();
			this.tabPageMEYE.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dmax_me)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vmin_me)).BeginInit();
			this.tabPageTEMP.SuspendLayout();
			this.tabPageSOND.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageRL);
			this.tabControl1.Controls.Add(this.tabPageFP);
			this.tabControl1.Controls.Add(this.tabPageSENZ);
			this.tabControl1.Controls.Add(this.tabPageLOC);
			this.tabControl1.Controls.Add(this.tabPageRM);
			this.tabControl1.Controls.Add(this.tabPageRD);
			this.tabControl1.Controls.Add(this.tabPageDIV);
			this.tabControl1.Controls.Add(this.tabPageCV);
			this.tabControl1.Controls.Add(this.tabPagePT);
			this.tabControl1.Controls.Add(this.tabPageSL);
			this.tabControl1.Controls.Add(this.tabPageSA);
			this.tabControl1.Controls.Add(this.tabPageSINT);
			this.tabControl1.Controls.Add(this.tabPageMEYE);
			this.tabControl1.Controls.Add(this.tabPageTEMP);
			this.tabControl1.Controls.Add(this.tabPageSOND);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(992, 718);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPageRL
			// 
			this.tabPageRL.BackColor = System.Drawing.Color.Gainsboro;
			this.tabPageRL.Controls.Add(this.afaratoo);
			this.tabPageRL.Controls.Add(this.panalak);
			this.tabPageRL.Controls.Add(this.xpButton28);
			this.tabPageRL.Controls.Add(this.xpButton24);
			this.tabPageRL.Controls.Add(this.container);
			this.tabPageRL.Controls.Add(this.lst_grupuri);
			this.tabPageRL.Controls.Add(this.lst_masini);
			this.tabPageRL.Controls.Add(this.grupuri_subgrupuri);
			this.tabPageRL.Controls.Add(this.subgrupuri_masini);
			this.tabPageRL.Controls.Add(this.lst_subgrupuri);
			this.tabPageRL.Controls.Add(this.firme);
			this.tabPageRL.Controls.Add(this.l_sg1);
			this.tabPageRL.Controls.Add(this.l_g1);
			this.tabPageRL.Controls.Add(this.subgrup1);
			this.tabPageRL.Controls.Add(this.grup1);
			this.tabPageRL.Controls.Add(this.listView3);
			this.tabPageRL.Controls.Add(this.listView1);
			this.tabPageRL.Controls.Add(this.xpButton1);
			this.tabPageRL.Controls.Add(this.label55);
			this.tabPageRL.Controls.Add(this.points_car);
			this.tabPageRL.Controls.Add(this.checkBox1);
			this.tabPageRL.Controls.Add(this.interval);
			this.tabPageRL.Controls.Add(this.label1);
			this.tabPageRL.Controls.Add(this.zile);
			this.tabPageRL.Controls.Add(this.from);
			this.tabPageRL.Controls.Add(this.EndDatePicker);
			this.tabPageRL.Controls.Add(this.label2);
			this.tabPageRL.Controls.Add(this.h1);
			this.tabPageRL.Controls.Add(this.h2);
			this.tabPageRL.Controls.Add(this.checkBox2);
			this.tabPageRL.Controls.Add(this.label3);
			this.tabPageRL.Controls.Add(this.listView2);
			this.tabPageRL.Controls.Add(this.xpButton2);
			this.tabPageRL.Location = new System.Drawing.Point(4, 22);
			this.tabPageRL.Name = "tabPageRL";
			this.tabPageRL.Size = new System.Drawing.Size(984, 692);
			this.tabPageRL.TabIndex = 0;
			this.tabPageRL.Text = "Raport lucru";
			// 
			// afaratoo
			// 
			this.afaratoo.AutoSize = true;
			this.afaratoo.Location = new System.Drawing.Point(61, 62);
			this.afaratoo.Name = "afaratoo";
			this.afaratoo.Size = new System.Drawing.Size(66, 17);
			this.afaratoo.TabIndex = 30;
			this.afaratoo.Text = "Si in rest";
			this.afaratoo.UseVisualStyleBackColor = true;
			// 
			// panalak
			// 
			this.panalak.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
			this.panalak.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.panalak.Location = new System.Drawing.Point(19, 104);
			this.panalak.Name = "panalak";
			this.panalak.Size = new System.Drawing.Size(130, 20);
			this.panalak.TabIndex = 29;
			// 
			// xpButton28
			// 
			this.xpButton28.Location = new System.Drawing.Point(94, 123);
			this.xpButton28.Name = "xpButton28";
			this.xpButton28.Size = new System.Drawing.Size(58, 22);
			this.xpButton28.TabIndex = 28;
			this.xpButton28.Text = "Kilometraj";
			this.xpButton28.UseVisualStyleBackColor = true;
			this.xpButton28.Click += new System.EventHandler(this.xpButton28_Click);
			// 
			// xpButton24
			// 
			this.xpButton24.Location = new System.Drawing.Point(500, 0);
			this.xpButton24.Name = "xpButton24";
			this.xpButton24.Size = new System.Drawing.Size(79, 22);
			this.xpButton24.TabIndex = 27;
			this.xpButton24.Text = "SET";
			this.xpButton24.UseVisualStyleBackColor = true;
			this.xpButton24.Click += new System.EventHandler(this.xpButton24_Click);
			// 
			// container
			// 
			this.container.Location = new System.Drawing.Point(644, 6);
			this.container.Name = "container";
			this.container.Size = new System.Drawing.Size(38, 22);
			this.container.TabIndex = 26;
			this.container.Text = "";
			this.container.Visible = false;
			// 
			// lst_grupuri
			// 
			this.lst_grupuri.BackColor = System.Drawing.Color.PapayaWhip;
			this.lst_grupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader81,
			this.columnHeader82});
			this.lst_grupuri.FullRowSelect = true;
			this.lst_grupuri.GridLines = true;
			this.lst_grupuri.Location = new System.Drawing.Point(686, 6);
			this.lst_grupuri.MultiSelect = false;
			this.lst_grupuri.Name = "lst_grupuri";
			this.lst_grupuri.Size = new System.Drawing.Size(38, 22);
			this.lst_grupuri.TabIndex = 23;
			this.lst_grupuri.UseCompatibleStateImageBehavior = false;
			this.lst_grupuri.View = System.Windows.Forms.View.Details;
			this.lst_grupuri.Visible = false;
			// 
			// columnHeader81
			// 
			this.columnHeader81.Text = "Id";
			// 
			// columnHeader82
			// 
			this.columnHeader82.Text = "Name";
			// 
			// lst_masini
			// 
			this.lst_masini.BackColor = System.Drawing.Color.PapayaWhip;
			this.lst_masini.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader83,
			this.columnHeader84});
			this.lst_masini.FullRowSelect = true;
			this.lst_masini.GridLines = true;
			this.lst_masini.Location = new System.Drawing.Point(942, 6);
			this.lst_masini.MultiSelect = false;
			this.lst_masini.Name = "lst_masini";
			this.lst_masini.Size = new System.Drawing.Size(38, 22);
			this.lst_masini.TabIndex = 24;
			this.lst_masini.UseCompatibleStateImageBehavior = false;
			this.lst_masini.View = System.Windows.Forms.View.Details;
			this.lst_masini.Visible = false;
			// 
			// columnHeader83
			// 
			this.columnHeader83.Text = "Name";
			// 
			// columnHeader84
			// 
			this.columnHeader84.Text = "grupuri";
			// 
			// grupuri_subgrupuri
			// 
			this.grupuri_subgrupuri.BackColor = System.Drawing.Color.PapayaWhip;
			this.grupuri_subgrupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader85,
			this.columnHeader86});
			this.grupuri_subgrupuri.FullRowSelect = true;
			this.grupuri_subgrupuri.GridLines = true;
			this.grupuri_subgrupuri.Location = new System.Drawing.Point(788, 6);
			this.grupuri_subgrupuri.MultiSelect = false;
			this.grupuri_subgrupuri.Name = "grupuri_subgrupuri";
			this.grupuri_subgrupuri.Size = new System.Drawing.Size(38, 22);
			this.grupuri_subgrupuri.TabIndex = 25;
			this.grupuri_subgrupuri.UseCompatibleStateImageBehavior = false;
			this.grupuri_subgrupuri.View = System.Windows.Forms.View.Details;
			this.grupuri_subgrupuri.Visible = false;
			// 
			// columnHeader85
			// 
			this.columnHeader85.Text = "Id_group";
			// 
			// columnHeader86
			// 
			this.columnHeader86.Text = "Id_subgroup";
			// 
			// subgrupuri_masini
			// 
			this.subgrupuri_masini.BackColor = System.Drawing.Color.PapayaWhip;
			this.subgrupuri_masini.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader87,
			this.columnHeader88});
			this.subgrupuri_masini.FullRowSelect = true;
			this.subgrupuri_masini.GridLines = true;
			this.subgrupuri_masini.Location = new System.Drawing.Point(840, 6);
			this.subgrupuri_masini.MultiSelect = false;
			this.subgrupuri_masini.Name = "subgrupuri_masini";
			this.subgrupuri_masini.Size = new System.Drawing.Size(38, 22);
			this.subgrupuri_masini.TabIndex = 20;
			this.subgrupuri_masini.UseCompatibleStateImageBehavior = false;
			this.subgrupuri_masini.View = System.Windows.Forms.View.Details;
			this.subgrupuri_masini.Visible = false;
			// 
			// columnHeader87
			// 
			this.columnHeader87.Text = "Id_subgroup";
			// 
			// columnHeader88
			// 
			this.columnHeader88.Text = "car";
			// 
			// lst_subgrupuri
			// 
			this.lst_subgrupuri.BackColor = System.Drawing.Color.PapayaWhip;
			this.lst_subgrupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader89,
			this.columnHeader90});
			this.lst_subgrupuri.FullRowSelect = true;
			this.lst_subgrupuri.GridLines = true;
			this.lst_subgrupuri.Location = new System.Drawing.Point(738, 6);
			this.lst_subgrupuri.MultiSelect = false;
			this.lst_subgrupuri.Name = "lst_subgrupuri";
			this.lst_subgrupuri.Size = new System.Drawing.Size(38, 22);
			this.lst_subgrupuri.TabIndex = 21;
			this.lst_subgrupuri.UseCompatibleStateImageBehavior = false;
			this.lst_subgrupuri.View = System.Windows.Forms.View.Details;
			this.lst_subgrupuri.Visible = false;
			// 
			// columnHeader89
			// 
			this.columnHeader89.Text = "Id";
			// 
			// columnHeader90
			// 
			this.columnHeader90.Text = "denumire";
			// 
			// firme
			// 
			this.firme.BackColor = System.Drawing.Color.PapayaWhip;
			this.firme.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader91,
			this.columnHeader92});
			this.firme.FullRowSelect = true;
			this.firme.GridLines = true;
			this.firme.Location = new System.Drawing.Point(890, 6);
			this.firme.MultiSelect = false;
			this.firme.Name = "firme";
			this.firme.Size = new System.Drawing.Size(38, 22);
			this.firme.TabIndex = 22;
			this.firme.UseCompatibleStateImageBehavior = false;
			this.firme.View = System.Windows.Forms.View.Details;
			this.firme.Visible = false;
			// 
			// columnHeader91
			// 
			this.columnHeader91.Text = "Id";
			// 
			// columnHeader92
			// 
			this.columnHeader92.Text = "Name";
			// 
			// l_sg1
			// 
			this.l_sg1.Location = new System.Drawing.Point(554, 70);
			this.l_sg1.Name = "l_sg1";
			this.l_sg1.Size = new System.Drawing.Size(74, 16);
			this.l_sg1.TabIndex = 18;
			this.l_sg1.Text = "Subgroup";
			// 
			// l_g1
			// 
			this.l_g1.Location = new System.Drawing.Point(554, 24);
			this.l_g1.Name = "l_g1";
			this.l_g1.Size = new System.Drawing.Size(58, 16);
			this.l_g1.TabIndex = 19;
			this.l_g1.Text = "Group";
			// 
			// subgrup1
			// 
			this.subgrup1.BackColor = System.Drawing.Color.PapayaWhip;
			this.subgrup1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.subgrup1.ForeColor = System.Drawing.Color.Black;
			this.subgrup1.Location = new System.Drawing.Point(555, 88);
			this.subgrup1.Name = "subgrup1";
			this.subgrup1.Size = new System.Drawing.Size(152, 21);
			this.subgrup1.TabIndex = 16;
			this.subgrup1.SelectedIndexChanged += new System.EventHandler(this.subgrup1_SelectedIndexChanged);
			// 
			// grup1
			// 
			this.grup1.BackColor = System.Drawing.Color.PapayaWhip;
			this.grup1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.grup1.ForeColor = System.Drawing.Color.Black;
			this.grup1.Location = new System.Drawing.Point(555, 42);
			this.grup1.Name = "grup1";
			this.grup1.Size = new System.Drawing.Size(152, 21);
			this.grup1.TabIndex = 17;
			this.grup1.SelectedIndexChanged += new System.EventHandler(this.grup1_SelectedIndexChanged);
			// 
			// listView3
			// 
			this.listView3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader21,
			this.columnHeader23,
			this.columnHeader24,
			this.columnHeader25,
			this.columnHeader26,
			this.columnHeader27,
			this.columnHeader28,
			this.columnHeader29,
			this.columnHeader240});
			this.listView3.FullRowSelect = true;
			this.listView3.GridLines = true;
			this.listView3.Location = new System.Drawing.Point(282, 420);
			this.listView3.MultiSelect = false;
			this.listView3.Name = "listView3";
			this.listView3.Size = new System.Drawing.Size(710, 124);
			this.listView3.TabIndex = 15;
			this.listView3.UseCompatibleStateImageBehavior = false;
			this.listView3.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader21
			// 
			this.columnHeader21.Text = "Car";
			// 
			// columnHeader23
			// 
			this.columnHeader23.Text = "DT";
			// 
			// columnHeader24
			// 
			this.columnHeader24.Text = "ST";
			// 
			// columnHeader25
			// 
			this.columnHeader25.Text = "TM";
			// 
			// columnHeader26
			// 
			this.columnHeader26.Text = "Dtot";
			// 
			// columnHeader27
			// 
			this.columnHeader27.Text = "vmed";
			// 
			// columnHeader28
			// 
			this.columnHeader28.Text = "vmax";
			// 
			// columnHeader29
			// 
			this.columnHeader29.Text = "Consum";
			// 
			// columnHeader240
			// 
			this.columnHeader240.Text = "consum relanti";
			this.columnHeader240.Width = 0;
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4,
			this.columnHeader5});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(6, 152);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(274, 266);
			this.listView1.TabIndex = 14;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Car";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "ZI";
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "De la";
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Pana la";
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(91, 80);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(58, 22);
			this.xpButton1.TabIndex = 13;
			this.xpButton1.Text = "GET";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// label55
			// 
			this.label55.Location = new System.Drawing.Point(752, 6);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(38, 12);
			this.label55.TabIndex = 12;
			this.label55.Text = "Masini";
			this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// points_car
			// 
			this.points_car.BackColor = System.Drawing.Color.PapayaWhip;
			this.points_car.CheckBoxes = true;
			this.points_car.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader419,
			this.columnHeader420});
			this.points_car.ForeColor = System.Drawing.Color.Black;
			this.points_car.FullRowSelect = true;
			this.points_car.GridLines = true;
			this.points_car.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.points_car.Location = new System.Drawing.Point(710, 20);
			this.points_car.MultiSelect = false;
			this.points_car.Name = "points_car";
			this.points_car.Size = new System.Drawing.Size(124, 126);
			this.points_car.TabIndex = 10;
			this.points_car.UseCompatibleStateImageBehavior = false;
			this.points_car.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader419
			// 
			this.columnHeader419.Text = "Masina";
			this.columnHeader419.Width = 100;
			// 
			// columnHeader420
			// 
			this.columnHeader420.Width = 0;
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(714, 6);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(16, 12);
			this.checkBox1.TabIndex = 11;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// interval
			// 
			this.interval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.interval.Items.AddRange(new object[] {
			"IN",
			"OUT"});
			this.interval.Location = new System.Drawing.Point(408, 1);
			this.interval.Name = "interval";
			this.interval.Size = new System.Drawing.Size(92, 21);
			this.interval.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 14);
			this.label1.TabIndex = 2;
			this.label1.Text = "De la";
			// 
			// zile
			// 
			this.zile.CheckBoxes = true;
			this.zile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader162,
			this.columnHeader163});
			this.zile.FullRowSelect = true;
			this.zile.GridLines = true;
			this.zile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.zile.Location = new System.Drawing.Point(176, 22);
			this.zile.MultiSelect = false;
			this.zile.Name = "zile";
			this.zile.Size = new System.Drawing.Size(325, 126);
			this.zile.TabIndex = 1;
			this.zile.UseCompatibleStateImageBehavior = false;
			this.zile.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Zi";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader162
			// 
			this.columnHeader162.Text = "Interval orar";
			this.columnHeader162.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader162.Width = 125;
			// 
			// columnHeader163
			// 
			this.columnHeader163.Text = "in-out-both";
			// 
			// from
			// 
			this.from.CustomFormat = "dd-MMM-yyyy";
			this.from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.from.Location = new System.Drawing.Point(60, 14);
			this.from.Name = "from";
			this.from.Size = new System.Drawing.Size(92, 20);
			this.from.TabIndex = 0;
			
			InitializeComponentPart2();
			InitializeComponentPart3();
			InitializeComponentPart4();
			InitializeComponentPart5();
		}
	}
}
