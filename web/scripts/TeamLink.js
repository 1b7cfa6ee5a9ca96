/*
 * Site script that ucHeaderInclude puts in every page's head.
 * goLite/goDim: the hover look of the buttons, wired by the pages as
 * onMouseOver="goLite(this.form.name,this.name)" and onMouseOut="goDim(this.form.name,this.name)";
 * they add and remove the class "defaultbuttonLite" (TeamLink.css).
 */
function tl_element(p_FormName, p_Name)
{
    var form = document.forms[p_FormName] || document.forms[0];
    return form ? form.elements[p_Name] : null;
}

function goLite(p_FormName, p_Name)
{
    var el = tl_element(p_FormName, p_Name);
    if (el && (' ' + el.className + ' ').indexOf(' defaultbuttonLite ') < 0)
    {
        el.className += ' defaultbuttonLite';
    }
}

function goDim(p_FormName, p_Name)
{
    var el = tl_element(p_FormName, p_Name);
    if (el)
    {
        el.className = (' ' + el.className + ' ').replace(' defaultbuttonLite ', ' ').replace(/^\s+|\s+$/g, '');
    }
}
