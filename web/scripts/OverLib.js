/*
 * Stand-in for the overLIB tooltip script (no package of it is served by the npm registry): a
 * small plain script with only what this site calls.
 *   overlib(text, CAPTION, caption, STATUS, status)  shows text (HTML) under a caption in a box
 *                                                     near the mouse; status goes to the status bar
 *   nd()                                              hides the box again
 * The box is the page's <div id="overDiv">, or one made on first use.
 */
var CAPTION = 'CAPTION';
var STATUS = 'STATUS';
var ol_mouseX = 0;
var ol_mouseY = 0;

function ol_trackMouse(e)
{
    e = e || window.event;
    var doc = document.documentElement;
    ol_mouseX = e.pageX !== undefined ? e.pageX : e.clientX + doc.scrollLeft;
    ol_mouseY = e.pageY !== undefined ? e.pageY : e.clientY + doc.scrollTop;
}

if (document.addEventListener)
{
    document.addEventListener('mousemove', ol_trackMouse, false);
}
else if (document.attachEvent)
{
    document.attachEvent('onmousemove', ol_trackMouse);
}

function ol_box()
{
    var div = document.getElementById('overDiv');
    if (!div)
    {
        div = document.createElement('div');
        div.id = 'overDiv';
        div.style.position = 'absolute';
        div.style.zIndex = '1000';
        document.body.appendChild(div);
    }
    return div;
}

function overlib(text)
{
    var caption = '';
    var status = '';
    for (var i = 1; i + 1 < arguments.length; i += 2)
    {
        if (arguments[i] === CAPTION)
        {
            caption = arguments[i + 1];
        }
        else if (arguments[i] === STATUS)
        {
            status = arguments[i + 1];
        }
    }

    var html = '<table cellpadding="3" cellspacing="0" style="border:1px solid #1f4e8c;background:#fffff0;max-width:300px">';
    if (caption !== '')
    {
        html += '<tr><td style="background:#1f4e8c;color:#fff;font-weight:bold">' + caption + '</td></tr>';
    }
    html += '<tr><td>' + text + '</td></tr></table>';

    var div = ol_box();
    div.innerHTML = html;
    div.style.left = (ol_mouseX + 10) + 'px';
    div.style.top = (ol_mouseY + 10) + 'px';
    div.style.visibility = 'visible';
    div.style.display = 'block';
    window.status = status;
    return true;
}

function nd()
{
    var div = document.getElementById('overDiv');
    if (div)
    {
        div.style.visibility = 'hidden';
    }
    window.status = '';
    return true;
}
