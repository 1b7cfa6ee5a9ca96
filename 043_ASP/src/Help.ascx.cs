namespace ASP
{
using System;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.WebControls;
using Telerik.WebControls.EditorDialogControls;

[System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
public class radcontrols_editor_localization_de_de_help_ascx : Telerik.WebControls.EditorDialogControls.BaseDialogControl {
    
    private static bool __initialized;
    
    private static object __stringResource;
    
    public radcontrols_editor_localization_de_de_help_ascx() {
        this.AppRelativeVirtualPath = "~/RadControls/Editor/Localization/de-DE/Help.ascx";
        if ((radcontrols_editor_localization_de_de_help_ascx.__initialized == false)) {
            radcontrols_editor_localization_de_de_help_ascx.__stringResource = this.ReadStringResource();
            radcontrols_editor_localization_de_de_help_ascx.__initialized = true;
        }
    }
    
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected override bool SupportAutoEvents {
        get {
            return false;
        }
    }
    
    protected global_asax ApplicationInstance {
        get {
            return ((global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RendererGenerator", "1.0")]
    private void __BuildControlTree(radcontrols_editor_localization_de_de_help_ascx __ctrl) {
        __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
    }
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RendererGenerator", "1.0")]
    private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
        
__w.Write("\r\n<table cellspacing=\"0\" cellpadding=\"2\" border=\"1\" bordercolor=\"#000000\" style" +
"=\"font:normal 10px Arial\">\r\n\t<tr>\r\n\t\t<td colspan=\"3\" align=\"middle\"><strong>All" +
"gemeine Werkzeuge</strong></td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Img/ButtonDesign.gif\"></td>\r\n\t\t<td>Entwurfsansicht - Schaltet r.a.d.editor in di" +
"e Entwurfsansicht.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img sr" +
"c=\"");

__w.Write(base.SkinPath);

__w.Write("Img/ButtonHtml.gif\"></td>\r\n\t\t<td>HTML-Ansicht - Schaltet r.a.d.editor in die HTML-" +
"Ansicht.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Img/ButtonPreview.gif\"></td>\r\n\t\t<td>Vorschau - Schaltet r.a.d.editor in den Vorscha" +
"umodus.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/ConvertToUpper.gif\"></td>\r\n\t\t<td>Wandelt den ausgewÃ¤hlten Text zu GroÃŸbu" +
"chstaben. Elemente wie Bilder und Tabellen werden nicht verÃ¤ndert.</td>\r\n\t\t<td>-</td>\r\n\t<" +
"/tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/ConvertToLower.gif\"></td>\r\n\t\t<td>Wandelt den ausgewÃ¤hlten Text zu Kleinb" +
"uchstaben. Elemente wie Bilder und Tabellen werden nicht verÃ¤ndert.</td>\r\n\t\t<td>-</td>\r\n\t" +
"</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/ImageMapDialog.gif\"></td>\r\n\t\t<td>Das Werkzeug erlaubt dem Benutzer Imagemap" +
"s zu Erstellen (Bilder mit anklickbaren Bereiche).</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t" +
"\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/FormatCodeBlock.gif\"></td>\r\n\t\t<td>Erlaubt dem Benutzer Quellcode-Abschnit" +
"te zu Formatieren und EinzufÃ¼gen.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"mid" +
"dle\"><img src=\"");

__w.Write(base.SkinPath);

this.WriteUTF8ResourceString(__w, 0, 272, false);

__w.Write(base.SkinPath);

__w.Write("Buttons/ToggleScreenMode.gif\"></td>\r\n\t\t<td>Ansicht umschalten - Schaltet r.a.d.edit" +
"or in den Vollbildmodus.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><im" +
"g src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/ToggleTableBorder.gif\"></td>\r\n\t\t<td>Rahmen Anzeigen/Ausblenden - Tabellen" +
"rahmen im Arbeitsbereich anzeigen/ausblenden.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Zoom.gif\"></td>\r\n\t\t<td>Zoom - Ã„ndert die Stufe der VergrÃ¶ÃŸerung.</td>\r" +
"\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/ModuleManager.gif\"></td>\r\n\t\t<td>Modulmanager - Aktiviert/deaktiviert Modul" +
"e aus der Auswahlliste der verfÃ¼gbaren Module.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<" +
"td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/ToggleDocking.gif\"></td>\r\n\t\t<td>Andocken ein-/ausschalten - Dockt alle sch" +
"webenden Symbolleisten an ihre ursprÃ¼ngliche Position.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr" +
">\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/RepeatLastCommand.gif\"></td>\r\n\t\t<td>Wiederholen - Den zuletzt ausgefÃ¼hrten" +
" Arbeitsschritt wiederholen. </td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle" +
"\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/FindAndReplace.gif\"></td>\r\n\t\t<td>Suchen und Ersetzen - Findet und ersetzt" +
" Text im Editor.</td>\r\n\t\t<td>Ctrl+F</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img sr" +
"c=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Print.gif\"></td>\r\n\t\t<td>Drucken - Druckt den Inhalt" +
" des r.a.d.editors oder der gesamten Internetseite.</td>\r\n\t\t<td>Ctrl+P</td>" +
"\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Spellcheck.gif\"></td>\r\n\t\t<td>Rechtschreibung - Startet den Assistenten fÃ¼r" +
" die RechtschreibprÃ¼fung.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><im" +
"g src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Cut.gif\"></td>\r\n\t\t<td>Ausschneiden - Schneidet den markierten Bereich aus " +
"und kopiert ihn in die Zwischenablage.</td>\r\n\t\t<td>Ctrl+X</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td alig" +
"n=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Copy.gif\"></td>\r\n\t\t<td>Kopieren - Kopiert den markierten Bereich in die Zw" +
"ischenablage.</td>\r\n\t\t<td>Ctrl+C</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"" +
"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Paste.gif\"></td>\r\n\t\t<td>EinfÃ¼gen - FÃ¼gt den Inhalt der Zwischenablage in " +
"den Editor ein.</td>\r\n\t\t<td>Ctrl+Y</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=" +
"\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/PastePlaintext.gif\"></td>\r\n\t\t<td>Text einfÃ¼gen - FÃ¼gt Text (ohnen Formatie" +
"rung) in den r.a.d.editor ein.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle" +
"\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/PasteFromWord.gif\"></td>\r\n\t\t<td>Word-Text einfÃ¼gen - FÃ¼gt Inhalte aus Word" +
" ein, und entfernt Word-spezifische Formatierungen.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t" +
"\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/PasteAsHtml.gif\"></td>\r\n\t\t<td>HTML einfÃ¼gen - FÃ¼gt HTML Code ein und behÃ¤l" +
"t alle HTML-Tags.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"" +
"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Undo.gif\"></td>\r\n\t\t<td>RÃ¼ckgÃ¤ngig - Macht den letzten Arbeitsschritt rÃ¼ck" +
"gÃ¤ngig.</td>\r\n\t\t<td>Ctrl+Z</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Redo.gif\"></td>\r\n\t\t<td>Wiederholen - Wiederholt den letzten Arbeitsschri" +
"tt, der rÃ¼ckgÃ¤ngig gemacht wurde.</td>\r\n\t\t<td>Ctrl+Y</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=" +
"\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Sweeper.gif\"></td>\r\n\t\t<td>Formatierung entfernen - Entfernt alle Formatier" +
"ungen (auch benutzerdefinierte) aus dem ausgewÃ¤hlten Text.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<t" +
"r>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Help.gif\"></td>\r\n\t\t<td>Direkthilfe - Zeigt diesen Hilfe-Dialog an.</td>\r\n" +
"\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

this.WriteUTF8ResourceString(__w, 272, 327, false);

__w.Write(base.SkinPath);

__w.Write("Buttons/ImageManager.gif\"></td>\r\n\t\t<td>Bild einfÃ¼gen - FÃ¼gt ein Bild aus einem v" +
"ordefinierten Verzeichnis ein.</td>\r\n\t\t<td>Ctrl+G</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"mi" +
"ddle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/ImageMapDialog.gif\"></td>\r\n\t\t<td>Imagemap - Erlaubt, anklickbaren Bereiche" +
" innerhalb von Bildern zu definieren.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=" +
"\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/AbsolutePosition.gif\"></td>\r\n\t\t<td>Absolute Position - Legt fÃ¼r das selekt" +
"ierte Objekt absolute Positionierung fest (frei positionierbar).</td>\r\n\t\t<td>-</td>\r\n\t</tr>" +
"\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/InsertTable.gif\"></td>\r\n\t\t<td>Tabelle einfÃ¼gen - FÃ¼gt eine Tabelle in de" +
"n r.a.d.editor ein.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src" +
"=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/ToggleBorders.gif\"></td>\r\n\t\t<td>Tabellenrahmen umschalten - Schaltet die A" +
"nzeige aller Tabellenrahmen innerhalb des Editors ein/aus.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<" +
"tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/InsertSnippet.gif\"></td>\r\n\t\t<td>Code Elemente einfÃ¼gen - FÃ¼gt vorgefert" +
"igte Code-Elemente ein.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img" +
" src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/InsertFormElement.gif\"></td>\r\n\t\t<td>Formularelement einfÃ¼gen - FÃ¼gt ein F" +
"ormularelement aus der Auswahlliste der verfÃ¼gbaren Elementen ein.</td>\r\n\t\t<td>-</td>\r\n\t<" +
"/tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/InsertDate.gif\"></td>\r\n\t\t<td>Datum einfÃ¼gen - FÃ¼gt das aktuelle Datum ein" +
". </td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/InsertTime.gif\"></td>\r\n\t\t<td>Zeit einfÃ¼gen - FÃ¼gt die aktuelle Zeit ein.</" +
"td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/FlashManager.gif\"></td>\r\n\t\t<td>Flash einfÃ¼gen - FÃ¼gt eine Flash-Animation" +
" ein und erlaubt deren Eigenschaften zu\r\n\t\t\tverÃ¤ndern.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t" +
"<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/MediaManager.gif\"></td>\r\n\t\t<td>Windows Media einfÃ¼gen - FÃ¼gt ein Windows " +
"Media Objekt (AVI, MPEG, WAV, etc.) \r\n\t\t\tein und erlaubt deren Eigenschaften zu Ã¤ndern.</td" +
">\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/DocumentManager.gif\"></td>\r\n\t\t<td>Dokument einfÃ¼gen - FÃ¼gt einen Hyperlink" +
" auf ein Dokument (PDF, DOC, etc.) in den Editor ein.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n" +
"\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/LinkManager.gif\"></td>\r\n\t\t<td>Hyperlink erstellen - Macht aus dem ausgewÃ¤h" +
"lten Text, Nummer oder Bild einen \r\n\t\t\tHyperlink.</td>\r\n\t\t<td>Ctrl+K</td>\r\n\t</tr>\r\n\t<t" +
"r>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Unlink.gif\"></td>\r\n\t\t<td>Hyperlink entfernen - Entfernt einen Hyperlink au" +
"s dem gewÃ¤hlten Text, Nummer oder Bild.</td>\r\n\t\t<td>Ctrl+Shift+K</td>\r\n\t</tr>\r\n\t<tr>\r\n\t" +
"\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Symbols.gif\"></td>\r\n\t\t<td>Sonderzeichen einfÃ¼gen - FÃ¼gt Sonderzeichen ein" +
".</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/LinkManager.gif\"></td>\r\n\t\t<td>Benutzerdefinierten Hyperlink hinzufÃ¼gen - " +
"FÃ¼gt einen internen oder externen Link \r\n\t\t\taus einer vordefinierten Liste hinzu.</td>\r\n\t" +
"\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

this.WriteUTF8ResourceString(__w, 599, 336, false);

__w.Write(base.SkinPath);

__w.Write("Buttons/InsertParagraph.gif\"></td>\r\n\t\t<td>Neuen Abschnitt einfÃ¼gen - FÃ¼gt einen n" +
"euen Abschnitt ein.</td>\r\n\t\t<td>\r\n\t\t\tCtrl+M<br>\r\n\t\t\tCtrl+Enter\r\n\t\t</td>\r\n\t</tr>" +
"\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Paragraph.gif\"></td>\r\n\t\t<td>Abschnitt-Formatierung - Legt die Formatierun" +
"g fÃ¼r den ausgewÃ¤hlten Text fest.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"mi" +
"ddle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Outdent.gif\"></td>\r\n\t\t<td>Einzug verkleinern - Verkleinert den Einzug fÃ¼" +
"r den Abschnitt.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Indent.gif\"></td>\r\n\t\t<td>Einzug vergrÃ¶ÃŸern - VergrÃ¶ÃŸert den Einzug fÃ¼" +
"r den Abschnitt.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/InsertHorizontalRule.gif\"></td>\r\n\t\t<td>Horizontale Linie - FÃ¼gt eine horizo" +
"ntale Linie ein.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=" +
"\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/JustifyLeft.gif\"></td>\r\n\t\t<td>Links ausrichten - Richtet den ausgewÃ¤hlten " +
"Text linksbÃ¼ndig aus.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img s" +
"rc=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/JustifyCenter.gif\"></td>\r\n\t\t<td>Mittig ausrichten - Richtet den ausgewÃ¤hlte" +
"n Text mittig aus.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"" +
"");

__w.Write(base.SkinPath);

__w.Write("Buttons/JustifyRight.gif\"></td>\r\n\t\t<td>Rechts ausrichten - Richtet den ausgewÃ¤hlte" +
"n Text rechtsbÃ¼ndig aus.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><im" +
"g src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/InsertOrderedList.gif\"></td>\r\n\t\t<td>Numerierte Liste - Erstellt eine numer" +
"ierte Liste.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

this.WriteUTF8ResourceString(__w, 935, 310, false);

__w.Write(base.SkinPath);

__w.Write("Buttons/Bold.gif\"></td>\r\n\t\t<td>Fett - Formatiert den markierten Text fett.</td>\r\n" +
"\t\t<td>Ctrl+B</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Italic.gif\"></td>\r\n\t\t<td>Kursiv - Formatiert den markierten Text kursiv.</" +
"td>\r\n\t\t<td>Ctrl+I</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Underline.gif\"></td>\r\n\t\t<td>Unterstreichen - Unterstreicht den markierten" +
" Text.</td>\r\n\t\t<td>Ctrl+U</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Superscript.gif\"></td>\r\n\t\t<td>Hochgestellt - Formatiert Text oder Nummern" +
" als hochgestellt.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=" +
"\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/Subscript.gif\"></td>\r\n\t\t<td>Tiefgestellt - Formatiert Text oder Nummern al" +
"s tiefergestellt.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/FontName.gif\"></td>\r\n\t\t<td>Schriftart - Schriftart wÃ¤hlen.</td>\r\n\t\t<td" +
">-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/FontSize.gif\"></td>\r\n\t\t<td>SchriftgrÃ¶ÃŸe - SchriftgrÃ¶ÃŸe Ã¤ndern.</td>\r" +
"\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/ForeColor.gif\"></td>\r\n\t\t<td>Textfarbe (Vordergrund) - Ã„ndert die Vordergru" +
"ndfarbe des ausgewÃ¤hlten Textes.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle" +
"\"><img src=\"");

__w.Write(base.SkinPath);

__w.Write("Buttons/BackColor.gif\"></td>\r\n\t\t<td>Textfarbe (Hintergrund) - Ã„ndert die Hintergr" +
"undfarbe des ausgewÃ¤hlten Textes.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"mid" +
"dle\"><img src=\"");

__w.Write(base.SkinPath);

this.WriteUTF8ResourceString(__w, 1245, 686, false);

        }
        
        #region Web Form Designer generated code
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(radcontrols_editor_localization_de_de_help_ascx.__stringResource, 0);
            this.__BuildControlTree(this);
        }
        #endregion
    }
}

namespace __ASP {

    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using ASP;

    /// <summary>
    ///FastObjectFactory_app_web_help_ascx_8442d64f class.
    ///
    ///This class is used by ASP.net from the Reflection API to create
    ///quick instance of Page objects.
    ///</summary>
    internal class FastObjectFactory_app_web_help_ascx_8442d64f
    {
        private FastObjectFactory_app_web_help_ascx_8442d64f()
        {
        }

        /// <summary>
        ///Fast Object Creator.
        ///</summary>
        private static object Create_ASP_radcontrols_editor_localization_de_de_help_ascx()
        {
            return new ASP.radcontrols_editor_localization_de_de_help_ascx();
        }
    }
}
