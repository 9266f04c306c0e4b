// Part of a stand-in for Telerik UI for Blazor: the browser side of its tooltip, editor, signature and downloads.

export function save(name, mime, bytes) {
    const a = document.createElement('a');
    a.href = URL.createObjectURL(new Blob([bytes], { type: mime }));
    a.download = name;
    a.click();
    setTimeout(() => URL.revokeObjectURL(a.href), 10000);
}

// Shows a tooltip for elements matching the selector: reports their data-* attributes, title and box.
export function tooltip(selector, click, ref) {
    let cur = null;
    const hide = () => {
        if (!cur) return;
        if (cur.dataset.ttTitle !== undefined) { cur.setAttribute('title', cur.dataset.ttTitle); delete cur.dataset.ttTitle; }
        cur = null;
        ref.invokeMethodAsync('Hide');
    };
    const show = e => {
        const el = e.target.closest ? e.target.closest(selector) : null;
        if (!el) { if (click) hide(); return; }
        if (el === cur) return;
        hide();
        const data = {};
        for (const a of el.attributes) if (a.name.startsWith('data-')) data[a.name.slice(5)] = a.value;
        const title = el.getAttribute('title');
        if (title !== null) { el.dataset.ttTitle = title; el.removeAttribute('title'); }
        cur = el;
        const r = el.getBoundingClientRect();
        ref.invokeMethodAsync('Show', data, title ?? '', r.left, r.top, r.right, r.bottom);
    };
    const out = e => { if (cur && !cur.contains(e.relatedTarget)) hide(); };
    const type = click ? 'click' : 'mouseover';
    document.addEventListener(type, show);
    if (!click) document.addEventListener('mouseout', out);
    return { dispose: () => { hide(); document.removeEventListener(type, show); document.removeEventListener('mouseout', out); } };
}

// A contenteditable editor: reports its HTML on every input.
export function editor(el, ref, html) {
    el.innerHTML = html ?? '';
    el.addEventListener('input', () => ref.invokeMethodAsync('Changed', el.innerHTML));
}

export function setHtml(el, html) {
    if (el.innerHTML !== (html ?? '')) el.innerHTML = html ?? '';
}

export function exec(el, cmd, arg) {
    el.focus();
    const n = getSelection().anchorNode;
    const cell = n && el.contains(n) ? (n.nodeType === 3 ? n.parentNode : n).closest('td,th') : null;
    const row = cell ? cell.parentNode : null;
    const changed = () => el.dispatchEvent(new Event('input'));
    switch (cmd) {
        case 'createLink':
            arg = prompt('Link address');
            if (!arg) return;
            break;
        case 'insertTable':
            cmd = 'insertHTML';
            arg = '<table border="1"><tr><td>&nbsp;</td><td>&nbsp;</td></tr><tr><td>&nbsp;</td><td>&nbsp;</td></tr></table>';
            break;
        case 'addRowBefore':
        case 'addRowAfter': {
            if (!row) return;
            const r = row.cloneNode(true);
            r.querySelectorAll('td,th').forEach(c => c.innerHTML = '&nbsp;');
            row.parentNode.insertBefore(r, cmd === 'addRowBefore' ? row : row.nextSibling);
            return changed();
        }
        case 'mergeCells': {
            const next = cell ? cell.nextElementSibling : null;
            if (!next) return;
            cell.colSpan += next.colSpan;
            cell.innerHTML += ' ' + next.innerHTML;
            next.remove();
            return changed();
        }
        case 'splitCell':
            if (!cell || cell.colSpan < 2) return;
            cell.colSpan--;
            cell.after(document.createElement('td'));
            return changed();
    }
    document.execCommand(cmd, false, arg);
}

// A signature pad on a canvas: reports a PNG data URL after each stroke.
export function signature(c, ref, color, width, value) {
    const ctx = c.getContext('2d');
    let down = false;
    const at = e => { const r = c.getBoundingClientRect(); return [(e.clientX - r.left) * c.width / r.width, (e.clientY - r.top) * c.height / r.height]; };
    if (value) { const img = new Image(); img.onload = () => ctx.drawImage(img, 0, 0, c.width, c.height); img.src = value; }
    c.onpointerdown = e => { down = true; c.setPointerCapture(e.pointerId); ctx.beginPath(); ctx.moveTo(...at(e)); };
    c.onpointermove = e => {
        if (!down) return;
        ctx.lineWidth = width; ctx.lineCap = ctx.lineJoin = 'round'; ctx.strokeStyle = color;
        ctx.lineTo(...at(e)); ctx.stroke();
    };
    c.onpointerup = () => { if (!down) return; down = false; ref.invokeMethodAsync('Changed', c.toDataURL()); };
}

export function clear(c) {
    c.getContext('2d').clearRect(0, 0, c.width, c.height);
}
