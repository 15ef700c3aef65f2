// $(el).showLoading() / hideLoading(): covers the page with its #mask while a request runs
(function ($) {
    $.fn.showLoading = function () {
        $("#mask").css({ width: $(document).width(), height: $(document).height() }).show();
        return this;
    };

    $.fn.hideLoading = function () {
        $("#mask").hide();
        return this;
    };
})(jQuery);
