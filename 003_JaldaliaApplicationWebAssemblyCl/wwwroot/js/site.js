// The portal's browser functions that the components call through JS interop.

// Draws the labels and values of a form's fields onto a canvas and returns it as a PNG data URL.
window.captureForm = function (element) {
    const lines = [];
    element.querySelectorAll("input, select, textarea").forEach(field => {
        if (field.type === "hidden" || field.type === "file") return;
        const label = (field.id && element.querySelector(`label[for="${field.id}"]`)?.innerText) || field.name || field.id || "";
        const value = field.type === "checkbox" || field.type === "radio"
            ? (field.checked ? (field.value || "yes") : null)
            : field.value;
        if (value !== null && value !== "") lines.push(`${label.trim()}: ${value}`);
    });
    const canvas = document.createElement("canvas");
    canvas.width = 800;
    canvas.height = Math.max(100, 30 + lines.length * 22);
    const context = canvas.getContext("2d");
    context.fillStyle = "#fff";
    context.fillRect(0, 0, canvas.width, canvas.height);
    context.fillStyle = "#000";
    context.font = "16px sans-serif";
    lines.forEach((line, i) => context.fillText(line, 10, 30 + i * 22));
    return canvas.toDataURL("image/png");
};

// Stands in for the captcha service: hands the form a token at once.
window.verifyCaptcha = function (wrapper) {
    const callback = wrapper.callbackRef ?? wrapper.CallbackRef;
    return callback.invokeMethodAsync("Invoke", "stand-in-captcha-" + Date.now());
};

window.scrollToTop = function () {
    window.scrollTo({ top: 0, behavior: "smooth" });
};

window.scrollToEnd = function (element) {
    if (element) element.scrollTop = element.scrollHeight;
};

window.getScrollY = function () {
    return window.scrollY;
};

// Tags a field with the extension the user may pick, e.g. accept=".pdf".
window.AddAttributeByElementId = function (id, extension) {
    document.getElementById(id)?.setAttribute("accept", extension);
};

window.clickElement = function (id) {
    document.getElementById(id)?.click();
};

window.setFaviconHref = function (href) {
    if (href) document.getElementById("favicon")?.setAttribute("href", href);
};

// Saves a file sent as {byteArray (base64), fileName, contentType}.
window.downloadFromByteArray = function (file) {
    const base64 = file.byteArray ?? file.ByteArray;
    const bytes = Uint8Array.from(atob(base64), c => c.charCodeAt(0));
    const link = document.createElement("a");
    link.href = URL.createObjectURL(new Blob([bytes], { type: file.contentType ?? file.ContentType }));
    link.download = file.fileName ?? file.FileName;
    link.click();
    setTimeout(() => URL.revokeObjectURL(link.href), 10000);
};

// Lays the panes of a dual-pane layout side by side.
window.SetPanes = function (element) {
    if (element) element.style.display = "flex";
};
