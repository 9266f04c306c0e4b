// Checks how much of the signature pad a drawn signature takes up (the module FtSignature.razor.cs imports).

/**
 * Loads the signature image (a data URL) and measures the horizontal span of its drawn,
 * non-transparent pixels as a share of the pad's width.
 * @param {string} dataUrl the signature as an image data URL
 * @param {number} percentage the share (0 to 1) the strokes must exceed
 * @returns {Promise<{contentPercentage: number, isValid: boolean}>}
 */
export async function doesContentExceedPercentage(dataUrl, percentage) {
    const image = new Image();
    await new Promise((resolve, reject) => {
        image.onload = resolve;
        image.onerror = reject;
        image.src = dataUrl;
    });
    const canvas = document.createElement("canvas");
    canvas.width = image.width;
    canvas.height = image.height;
    const context = canvas.getContext("2d");
    context.drawImage(image, 0, 0);
    const pixels = context.getImageData(0, 0, canvas.width, canvas.height).data;
    let left = canvas.width, right = -1;
    for (let y = 0; y < canvas.height; y++) {
        for (let x = 0; x < canvas.width; x++) {
            if (pixels[(y * canvas.width + x) * 4 + 3] > 0) {
                left = Math.min(left, x);
                right = Math.max(right, x);
            }
        }
    }
    const contentPercentage = right < left || canvas.width === 0 ? 0 : (right - left + 1) / canvas.width;
    return { contentPercentage, isValid: contentPercentage > percentage };
}
