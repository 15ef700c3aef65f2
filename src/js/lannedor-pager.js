// lannedor.alert(msg, ok, callback) and lannedor.confirm(title, text, callback(bool)) on the browser's own dialogs
var lannedor = {
    alert: function (msg, ok, callback) {
        window.alert(msg);
        if (callback) {
            callback();
        }
    },

    confirm: function (title, text, callback) {
        callback(window.confirm(title + "\n" + text));
    }
};
