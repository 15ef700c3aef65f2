// Copies the npm packages' files to the paths GwDiverter.aspx loads (not committed: see .gitignore)
const fs = require("fs");
const path = require("path");

const files = {
    "jquery/dist/jquery.min.js": "js/jquery.min.js",
    "bootstrap/dist/js/bootstrap.min.js": "js/bootstrap.min.js",
    "bootstrap/dist/css/bootstrap.min.css": "css/bootstrap.min14ed.css",
    "icheck/icheck.min.js": "js/plugins/iCheck/icheck.min.js",
    "bootstrap-datepicker/dist/js/bootstrap-datepicker.js": "js/plugins/datapicker/bootstrap-datepicker.js",
    "bootstrap-datepicker/dist/css/bootstrap-datepicker3.css": "css/plugins/datapicker/datepicker3.css"
};

for (const from in files) {
    const to = path.join(__dirname, files[from]);
    fs.mkdirSync(path.dirname(to), { recursive: true });
    fs.copyFileSync(path.join(__dirname, "node_modules", from), to);
}
