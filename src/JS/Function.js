// Lets only digits (and keys that type nothing, such as Backspace) through a text box.
function NumericOnly(e)
{
    var code = e.which ? e.which : e.keyCode;
    return code < 32 || (code >= 48 && code <= 57);
}

// Reloads the page after the given seconds; 0 means no reload.
function SetNextTimerInterval(seconds)
{
    if (seconds > 0)
    {
        window.setTimeout(function () { window.location.reload(); }, seconds * 1000);
    }
}

// Prints the grid with the given id from a window of its own.
function PrintGrid(id)
{
    var w = window.open('', '_blank');
    w.document.write('<html><head>' + document.getElementsByTagName('head')[0].innerHTML + '</head><body>'
        + document.getElementById(id).outerHTML + '</body></html>');
    w.document.close();
    w.focus();
    w.print();
}
