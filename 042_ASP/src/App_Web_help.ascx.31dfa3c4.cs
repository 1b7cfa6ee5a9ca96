/*
 * Renders a French-language help table for the editor's dialogs, with one row per toolbar button
 * showing an icon, a description and a keyboard shortcut or a dash. The constructor loads a string
 * resource once into static fields shared by every instance. FrameworkInitialize then points the
 * control at that resource and installs a render delegate. At render time the delegate writes
 * inline literals and slices of the resource in a fixed order. Every icon URL is built by writing
 * SkinPath just before a relative image path. A separate factory class returns new instances
 * through a parameterless static method.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// radcontrols_editor_localization_fr_fr_help_ascx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScope()]
    public class radcontrols_editor_localization_fr_fr_help_ascx : global::Telerik.WebControls.EditorDialogControls.BaseDialogControl {
        
        /// <summary>
        /// Static guard for the one-time resource read. It starts false, and the first constructor
        /// call sets it to true. From then on, later instances reuse the already stored resource
        /// instead of calling ReadStringResource again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the object returned by ReadStringResource. It is static, so every instance of this
        /// control shares it. FrameworkInitialize passes it to SetStringResourcePointer, and the
        /// WriteUTF8ResourceString calls during rendering read their byte ranges from it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Sets the control's virtual path and makes sure the shared string resource is loaded.
        /// Both steps must happen before FrameworkInitialize runs, because that method hands the
        /// static resource to the base class; a null field there would leave the resource writes
        /// nothing to read.
        /// </summary>
        public radcontrols_editor_localization_fr_fr_help_ascx() {
            // The path is relative to the application root (the leading tilde). It identifies the
            // markup file this control renders for within the RadControls editor's fr-FR
            // localization folder.
            this.AppRelativeVirtualPath = "~/RadControls/Editor/Localization/fr-FR/Help.ascx";
            // Only the first construction reads the resource. For example, if three instances are
            // created in turn, ReadStringResource runs once, during the first; the second and
            // third find the flag true and skip straight past this block.
            if ((global::ASP.radcontrols_editor_localization_fr_fr_help_ascx.@__initialized == false)) {
                global::ASP.radcontrols_editor_localization_fr_fr_help_ascx.@__stringResource = this.ReadStringResource();
                global::ASP.radcontrols_editor_localization_fr_fr_help_ascx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Typed shortcut to the request's profile. The cast is unchecked at compile time, so a
        /// Context.Profile of another type raises InvalidCastException when this property is read,
        /// while a null profile simply yields null.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false turns off automatic wiring of handlers named by convention (such as
        /// Page_Load) for this control. Any event handling must therefore be attached explicitly,
        /// since a method with a matching name alone would not be called.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed access to the running application object as the global_asax class. As with
        /// Profile, the cast fails with InvalidCastException if the application instance is of a
        /// different type.
        /// </summary>
        protected global::global_asax ApplicationInstance {
            get {
                return ((global::global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Builds the control's content. It adds no child controls; it only registers the render
        /// delegate, so all output comes from __Render__control1 rather than from a tree of child
        /// controls.
        /// </summary>
        private void @__BuildControlTree(global::ASP.radcontrols_editor_localization_fr_fr_help_ascx @__ctrl) {
            // With a render delegate set, the framework calls this method in place of rendering
            // child controls. Without this line the help table would never be written, because no
            // children are added.
            this.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole help table as one stream of text into the supplied writer. Most rows
        /// follow the same pattern: a literal ending in an image source attribute's opening quote,
        /// then SkinPath, then a literal that starts with the icon's relative path. Some stretches
        /// of rows come from the shared string resource instead of inline literals. The calls must
        /// stay in this exact order, because each piece continues the markup the previous one left
        /// open.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Opens the table with a single header row that spans all three columns (icon,
            // description, shortcut). This literal ends inside the first image tag's src
            // attribute, which the following SkinPath write continues.
            @__w.Write("\r\n<table cellspacing=\"0\" cellpadding=\"2\" border=\"1\" bordercolor=\"#000000\" sty" +
                    "le=\"font:normal 10px Arial\">\r\n\t<tr>\r\n\t\t<td colspan=\"3\" align=\"middle\"><strong>BOU" +
                    "TONS GENERAUX</strong></td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><i" +
                    "mg src=\"");
            // SkinPath is written with no separator added, so it must end with one for the URL to
            // be well formed. For example, a SkinPath of "/Skins/Default/" followed by
            // "Img/ButtonDesign.gif" yields src="/Skins/Default/Img/ButtonDesign.gif".
            @__w.Write(this.SkinPath);
            @__w.Write("Img/ButtonDesign.gif\"></td>\r\n\t\t<td>Bouton Mode Design - Passer r.a.d.<span>editor<" +
                    "/span> en mode design.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-al" +
                    "ign: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Img/ButtonHtml.gif\"></td>\r\n\t\t<td>Bouton Mode HTML - Passer r.a.d.editor en mode" +
                    " HTML.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><i" +
                    "mg src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Img/ButtonPreview.gif\"></td>\r\n\t\t<td>Bouton Mode Prévisualisation - Passer r.a.d" +
                    ".editor en mode prévisualisation.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td ali" +
                    "gn=\"middle\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/ConvertToUpper.gif\"></td>\r\n\t\t<td>L\'outil convertit le texte selectionné en" +
                    " majuscules, en préservant les éléments non-textuels, tels que les images, tablea" +
                    "ux</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/ConvertToLower.gif\"></td>\r\n\t\t<td>L\'outil convertit le texte sélectionné e" +
                    "n minuscules, en préservant les éléments non-textuels, tels que les images, table" +
                    "aux.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/ImageMapDialog.gif\"></td>\r\n\t\t<td>L\'outil permet a l\'utilisateur de créer" +
                    " des zones sensibles de différentes formes sur les images</td>\r\n\t\t<td>-</td>\r\n\t</t" +
                    "r>\r\n\t<tr>\r\n\t\t<td align=\"middle\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/FormatCodeBlock.gif\"></td>\r\n\t\t<td>Permet aux utilisateurs et de formater " +
                    "du code dans le contenu.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td align=\"middl" +
                    "e\"><img src=\"");
            @__w.Write(this.SkinPath);
            // Writes 299 bytes of the shared resource starting at offset 0. A SkinPath write comes
            // right after, so this chunk must end exactly where an image source attribute starts,
            // just as the inline literals do.
            this.WriteUTF8ResourceString(@__w, 0, 299, false);
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/ToggleScreenMode.gif\"></td>\r\n\t\t<td>Bouton de changement du mode d\'affic" +
                    "hage - Passe r.a.d.editor en mode plein écran.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r" +
                    "\n\t\t<td style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/ToggleTableBorder.gif\"></td>\r\n\t\t<td>Bouton Montrer/Cacher - Montre ou cac" +
                    "he les frontières autour des tableaux.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td " +
                    "style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/ModuleManager.gif\"></td>\r\n\t\t<td>Bouton Module Manager - active/arrête un" +
                    "e liste de modules disponibles.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"t" +
                    "ext-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/ToggleDocking.gif\"></td>\r\n\t\t<td>Bouton d\'amarrage - accouple toutes le" +
                    "s barres d\'outils flottantes à leur secteur d\'amarrage respectif.</td>\r\n\t\t<td>-</td>" +
                    "\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/RepeatLastCommand.gif\"></td>\r\n\t\t<td>Bouton Répéter - un raccourci pour ré" +
                    "péter la dernière action exécutée.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td styl" +
                    "e=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            // The third cell holds the keyboard shortcut for the button, or a single dash when the
            // button has none, as in most preceding rows.
            @__w.Write("Buttons/FindAndReplace.gif\"></td>\r\n\t\t<td>Bouton Chercher/Remplacer - Cherche (et" +
                    " remplace) le texte dans l\'éditeur.</td>\r\n\t\t<td>Ctrl+F</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td s" +
                    "tyle=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Print.gif\"></td>\r\n\t\t<td>Bouton Impression - Imprime le contenu du r.a.d." +
                    "editor ou de la page Web entière.</td>\r\n\t\t<td>Ctrl+P</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td s" +
                    "tyle=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Spellcheck.gif\"></td>\r\n\t\t<td>Bouton Correcteur Orthographique - lance le" +
                    " correcteur orthographique.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"tex" +
                    "t-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Cut.gif\"></td>\r\n\t\t<td>Bouton Couper - coupe la sélection et l\'insère dan" +
                    "s le presse papier.</td>\r\n\t\t<td>Ctrl+X</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-al" +
                    "ign: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Copy.gif\"></td>\r\n\t\t<td>Bouton Copier - copie la sélection et l\'insère dan" +
                    "s le presse papier.</td>\r\n\t\t<td>Ctrl+C</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-al" +
                    "ign: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Paste.gif\"></td>\r\n\t\t<td>Bouton Coller - Colle le contenu copié dans le p" +
                    "resse papier dans l\'éditeur.</td>\r\n\t\t<td>Ctrl+Y</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=" +
                    "\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/PastePlaintext.gif\"></td>\r\n\t\t<td>Bouton Coller texte brut - Colle le text" +
                    "e (sans aucun formatage) dans l\'éditeur.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td" +
                    " style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/PasteFromWord.gif\"></td>\r\n\t\t<td>Bouton Coller du Word - Colle du contenu" +
                    "  Word en nettoyant le code inutile.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td sty" +
                    "le=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/PasteAsHtml.gif\"></td>\r\n\t\t<td>Bouton Coller du HTML - colle du code HTML" +
                    " dans l\'éditeur et garde toutes les balises HTML.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>" +
                    "\r\n\t\t<td style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Undo.gif\"></td>\r\n\t\t<td>Bouton Annuler - annuler les derniers changement" +
                    "s.</td>\r\n\t\t<td>Ctrl+Z</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><img" +
                    " src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Redo.gif\"></td>\r\n\t\t<td>Bouton Refaire - Réapplique les derniers changeme" +
                    "nts annulés.</td>\r\n\t\t<td>Ctrl+Y</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: mid" +
                    "dle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Sweeper.gif\"></td>\r\n\t\t<td>Bouton Retrait Formatage - Supprime les balis" +
                    "es de formatage du texte.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-" +
                    "align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Help.gif\"></td>\r\n\t\t<td>Bouton Aide Rapide - pour accèder à l\'aide rapid" +
                    "e (document actuel).</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align" +
                    ": middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            // Continues the resource directly after the first chunk. The first chunk covered
            // offsets 0 to 298 (0 + 299), so this one starts at 299 and covers 378 bytes, ending
            // before offset 677.
            this.WriteUTF8ResourceString(@__w, 299, 378, true);
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/ImageManager.gif\"></td>\r\n\t\t<td>Bouton gestionnaire d\'Image - pour insére" +
                    "r une image à partir d\'un répertoire prédéfini.</td>\r\n\t\t<td>Ctrl+G</td>\r\n\t</tr>\r\n\t" +
                    "<tr>\r\n\t\t<td style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/ImageMapDialog.gif\"></td>\r\n\t\t<td>Image map - Permet aux utilisateurs de" +
                    " définir des zones sensibles (avec liens) de formes différentes sur une image.</td>" +
                    "\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/AbsolutePosition.gif\"></td>\r\n\t\t<td>Bouton Position Absolue - Pour défin" +
                    "ir la position absolue d\'un objet</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style" +
                    "=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/InsertTable.gif\"></td>\r\n\t\t<td>Bouton Tableau - Permet d\'insérer un tablea" +
                    "u dans l\'éditeur.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: midd" +
                    "le;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/ToggleBorders.gif\"></td>\r\n\t\t<td>Bouton Permuter les bordures - Permute l" +
                    "es bordures de tous les tableaux de l\'éditeur.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t" +
                    "<td style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/InsertSnippet.gif\"></td>\r\n\t\t<td>Bouton Extraits - Insère un extrait de t" +
                    "exte ou de code HTML prédéfini.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"t" +
                    "ext-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/InsertFormElement.gif\"></td>\r\n\t\t<td>Bouton Formulaire - Insère un élément " +
                    "de formulaire à partir d\'un choix dans une liste déroulante.</td>\r\n\t\t<td>-</td>\r\n\t</t" +
                    "r>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            // This row and the next are written with shorter literals, but they follow the same
            // pattern: closing the previous img tag, a description cell, a shortcut cell, and the
            // opening of the next src attribute.
            @__w.Write("Buttons/InsertDate.gif\"></td>\r\n\t\t<td>Bouton Date - insère la date du jour.</td>" +
                    "\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/InsertTime.gif\"></td>\r\n\t\t<td>Bouton Haure - insère l\'heure courante.</" +
                    "td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><img src=" +
                    "\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/FlashManager.gif\"></td>\r\n\t\t<td>Bouton Gestionnaire d\'animation Flash - I" +
                    "nsère une animation Flash et permet de définir ses propriétés.</td>\r\n\t\t<td>-</td>" +
                    "\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/MediaManager.gif\"></td>\r\n\t\t<td>Bouton Gestionnaire de Média - Insère un " +
                    "objet Windows Média (AVI, MPEG, WAV, etc.) et permet de définir ses propriétés.</td>\r\n" +
                    "\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/DocumentManager.gif\"></td>\r\n\t\t<td>Bouton Gestionnaire de Document - Insè" +
                    "re un document (PDF, Word,...) dans l\'éditeur.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n" +
                    "\t\t<td style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/LinkManager.gif\"></td>\r\n\t\t<td>Bouton Hyperlien - Transforme le contenu s" +
                    "électionné en hyperlien.</td>\r\n\t\t<td>Ctrl+K</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"te" +
                    "xt-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Unlink.gif\"></td>\r\n\t\t<td>Bouton Retire Hyperlien - Retire l\'hyperlien du" +
                    " contenu sélectionné.</td>\r\n\t\t<td>Ctrl+Shift+K</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=" +
                    "\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Symbols.gif\"></td>\r\n\t\t<td>Bouton Caractères Spéciaux. - Insère des cara" +
                    "ctères spéciaux.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: midd" +
                    "le;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/LinkManager.gif\"></td>\r\n\t\t<td>Bouton Lien Prédéfini - Insère un lien int" +
                    "erne ou externe partir d\'une liste prédéfinie.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n" +
                    "\t\t<td style=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            // Third resource chunk. It starts at 677, which is 299 + 378, where the second chunk
            // ended, and covers 379 bytes, so the next chunk must begin at 1056.
            this.WriteUTF8ResourceString(@__w, 677, 379, false);
            @__w.Write(this.SkinPath);
            // This row's shortcut cell lists two alternative shortcuts separated by a line break,
            // unlike the single shortcut or dash in other rows.
            @__w.Write("Buttons/InsertParagraph.gif\"></td>\r\n\t\t<td>Bouton Insère - Insère un nouveau para" +
                    "graphe.</td>\r\n\t\t<td>Ctrl+M<br/>\r\n\t\t\tCtrl+Enter</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td sty" +
                    "le=\"text-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Paragraph.gif\"></td>\r\n\t\t<td>Bouton Style - Applique le style standard au" +
                    " texte sélectionné.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align:" +
                    " middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Outdent.gif\"></td>\r\n\t\t<td>Bouton déplace Gauche - Déplace le paragraphe " +
                    "vers la gauche</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle" +
                    ";\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Indent.gif\"></td>\r\n\t\t<td>Bouton Déplace Droite - Déplace le paragraphe " +
                    "vers la droite</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: midd" +
                    "le;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/JustifyLeft.gif\"></td>\r\n\t\t<td>Bouton Aligne Gauche - Aligne le paragraph" +
                    "e sélectionné à gauche.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-alig" +
                    "n: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/JustifyCenter.gif\"></td>\r\n\t\t<td>Bouton Centre - Aligne le paragraphe sélec" +
                    "tionné au centre.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: mid" +
                    "dle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/JustifyRight.gif\"></td>\r\n\t\t<td>Bouton Aligne Droite - Aligne le paragraph" +
                    "e sélectionné à droite</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-alig" +
                    "n: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/JustifyFull.gif\"></td>\r\n\t\t<td>Bouton Justifie - Justifie le paragraphe c" +
                    "hoisi.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><img " +
                    "src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/InsertUnorderedList.gif\"></td>\r\n\t\t<td>Bouton Puces - Insère des puces dev" +
                    "ant la sélection.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: mi" +
                    "ddle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/InsertOrderedList.gif\"></td>\r\n\t\t<td>Bouton Numérotation - Insère une numé" +
                    "rotation devant la sélection.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"tex" +
                    "t-align: middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            // Fourth resource chunk, starting at 1056 (677 + 379) and covering 347 bytes. Together
            // the chunks read so far cover offsets 0 to 1402 of the resource without gaps or
            // overlaps.
            this.WriteUTF8ResourceString(@__w, 1056, 347, false);
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Bold.gif\"></td>\r\n\t\t<td>Bouton Gras - Applique un format gras à la sélect" +
                    "ion.</td>\r\n\t\t<td>Ctrl+B</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><img" +
                    " src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Italic.gif\"></td>\r\n\t\t<td>Bouton Italique - Applique un format italique à" +
                    " la sélection.</td>\r\n\t\t<td>Ctrl+I</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: m" +
                    "iddle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Underline.gif\"></td>\r\n\t\t<td>Bouton Soulign - Applique un format souligné" +
                    " à la sélection.</td>\r\n\t\t<td>Ctrl+U</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align:" +
                    " middle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Superscript.gif\"></td>\r\n\t\t<td>Bouton Exposant - Applique un format exposa" +
                    "nt à la sélection.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: mid" +
                    "dle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Subscript.gif\"></td>\r\n\t\t<td>Bouton Indice - Applique un format indice à " +
                    "la sélection.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle" +
                    ";\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/FontName.gif\"></td>\r\n\t\t<td>Bouton Police - Sélection de la police de ca" +
                    "ractères.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><i" +
                    "mg src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/FontSize.gif\"></td>\r\n\t\t<td>Bouton Taille - Sélection de la taille de la " +
                    "police.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><img" +
                    " src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/ForeColor.gif\"></td>\r\n\t\t<td>Bouton Coleur - Sélection de la couleur du te" +
                    "xte.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle;\"><img s" +
                    "rc=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/BackColor.gif\"></td>\r\n\t\t<td>Bouton Fond - Changer de la couleur de l\'arri" +
                    "ère plan du texte.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: mi" +
                    "ddle;\"><img src=\"");
            @__w.Write(this.SkinPath);
            @__w.Write("Buttons/Class.gif\"></td>\r\n\t\t<td>Bouton Style - Applique un style prédfini au tex" +
                    "te sélectionné.</td>\r\n\t\t<td>-</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td style=\"text-align: middle" +
                    ";\"><img src=\"");
            @__w.Write(this.SkinPath);
            // Final and largest chunk: 639 bytes from offset 1403, which is 1056 + 347. This
            // brings the total read to 2042 bytes. No literal follows, so any rows after the last
            // SkinPath write, and any closing markup for the table, can only come from this chunk.
            this.WriteUTF8ResourceString(@__w, 1403, 639, false);
        }
        
        /// <summary>
        /// Runs the base initialization, attaches the shared resource and then builds the control.
        /// The order matters: the resource must be attached before rendering, and the render
        /// delegate must be registered before the framework renders the control.
        /// </summary>
        protected override void FrameworkInitialize() {
            // The base initialization runs first, so the resource pointer and render delegate are
            // set on a control the base class has already prepared.
            base.FrameworkInitialize();
            // Gives the base class the resource loaded in the constructor. Without this call, the
            // later WriteUTF8ResourceString calls would have no source from which to read their
            // offset ranges.
            this.SetStringResourcePointer(global::ASP.radcontrols_editor_localization_fr_fr_help_ascx.@__stringResource, 0);
            // Passes the control itself as the build target, so the render delegate is registered
            // on this same instance.
            this.@__BuildControlTree(this);
        }
    }
}

namespace __ASP {
    
    /// <summary>
    /// Holds a creation method for the help control. It keeps no state, and its private constructor
    /// means it cannot itself be instantiated from outside.
    /// </summary>
    internal class FastObjectFactory_app_web_help_ascx_31dfa3c4 {
        
        /// <summary>
        /// Kept private so the class serves only as a holder for its static creation method.
        /// </summary>
        private FastObjectFactory_app_web_help_ascx_31dfa3c4() {
        }
        
        /// <summary>
        /// Returns a new help control with a plain parameterless call. Each call runs the
        /// constructor, which sets the virtual path and performs the one-time resource check, so
        /// the instance returned is ready for FrameworkInitialize.
        /// </summary>
        private static object @Create_ASP_radcontrols_editor_localization_fr_fr_help_ascx() {
            return new global::ASP.radcontrols_editor_localization_fr_fr_help_ascx();
        }
    }
}
#pragma warning restore 1591
