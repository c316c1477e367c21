// Puts the form's header at the top of the page's body; each value goes in as text, never as HTML.
function ShowHeaderWithProjectName(name, description, status, number) {
    var header = document.createElement('header');
    var lines = [['h1', name], ['p', description], ['p', number && 'Amendment number: ' + number], ['p', status && 'Amendment status: ' + status]];
    lines.forEach(function (line) {
        if (line[1]) {
            header.appendChild(document.createElement(line[0])).textContent = line[1];
        }
    });
    document.body.insertBefore(header, document.body.firstChild);
}
