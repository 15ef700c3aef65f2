/*
 * Serves the diverter-strategy list page as an HTTP handler whose whole response is one fixed
 * block of HTML and script. The first instance builds a dependency list for the .aspx and .aspx.cs
 * files and keeps it in static fields that all later instances reuse. FrameworkInitialize then
 * builds the control tree from the literal and attaches those dependencies. In the browser, the
 * script loads table rows from GwDiverter.ashx and wires up the delete, edit and add actions,
 * while the _GwDiverter base runs its CheckRight call in Page_Load.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.Caching;
    using Dao;
    using Model;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class gwdiverter_aspx : global::_GwDiverter, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first constructor run so that later instances skip building the dependency
        /// list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Passed to SetStringResourcePointer in FrameworkInitialize, but nothing in this class
        /// assigns it, so it keeps its default; this page writes no resource strings.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list built once in the constructor and attached to every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public gwdiverter_aspx() {
            string[] dependencies;
            // The app-relative path identifies the markup file this handler serves.
            this.AppRelativeVirtualPath = "~/GwDiverter.aspx";
            // Only the first constructed instance builds the dependency list; later ones reuse the
            // static copy.
            if ((global::ASP.gwdiverter_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/GwDiverter.aspx";
                dependencies[1] = "~/GwDiverter.aspx.cs";
                // Edits to either the markup or its code file are tracked through this wrapped
                // list.
                global::ASP.gwdiverter_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.gwdiverter_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds and is set on every construction, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            
            // The $.ajax wrapper sets a 300000 ms timeout, appends r=<random> after ? or & so URLs
            // are not cached (GwDiverter.ashx becomes GwDiverter.ashx?r=0.42), and shows a loading
            // overlay unless showloading is false. loadPageList posts action=loadGwDiverter and,
            // when result.OK is true, writes result.Message.Table into the table body; otherwise
            // it shows result.Message. The delete and edit handlers are bound on document because
            // the rows arrive later as HTML. Delete posts action=delete with did and reloads the
            // list on success, and edit opens GwDiverterUpdate.aspx?action=edit&DiverterID=<id>.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n<head>\r\n<meta charset=\"utf-8\" />\r\n<meta name=\"viewport\" content=\"width=device-width, initial-scale=1, user-scalable=no\" />\r\n<meta name=\"renderer\" content=\"webkit\" /><meta http-equiv=\"Cache-Control\" content=\"no-siteapp\" />\r\n<title>gwdiverter.aspx</title>\r\n    <!--[if lt IE 9]>\r\n    <meta http-equiv=\"refresh\" content=\"0;ie.html\" />\r\n    <![endif]-->\r\n    <link rel=\"shortcut icon\" href=\"favicon.ico\" /><link href=\"css/bootstrap.min14ed.css?v=3.3.6\" rel=\"stylesheet\" /><link href=\"css/font-awesome.min93e3.css?v=4.4.0\" rel=\"stylesheet\" /><link href=\"css/plugins/iCheck/custom.css\" rel=\"stylesheet\" /><link href=\"css/animate.min.css\" rel=\"stylesheet\" /><link href=\"css/style.min862f.css?v=4.1.0\" rel=\"stylesheet\" /><link href=\"css/plugins/sweetalert/sweetalert.css\" rel=\"stylesheet\" /><link href=\"css/plugins/datapicker/datepicker3.css\" rel=\"stylesheet\" /><link href=\"css/jquery.numberedtextarea.css\" rel=\"stylesheet\" />\r\n    <script src=\"js/loading.js\" type=\"text/javascript\"></script>\r\n    <script src=\"js/jquery.min.js?v=2.1.4\"></script>\r\n    <script src=\"js/json.js\"></script>\r\n    <script src=\"js/bootstrap.min.js?v=3.3.6\"></script>\r\n    <script src=\"js/content.min.js?v=1.0.0\"></script>\r\n    <script src=\"js/plugins/iCheck/icheck.min.js\"></script>\r\n    <script src=\"js/plugins/sweetalert/sweetalert.min.js\"></script>\r\n    <script src=\"js/plugins/datapicker/bootstrap-datepicker.js\"></script>\r\n    <script type=\"text/javascript\" src=\"/js/jquery-loading.js\"></script>\r\n    <script type=\"text/javascript\" src=\"/js/jquery-form.js\"></script>\r\n    <script type=\"text/javascript\" src=\"/js/jquery.numberedtextarea.js\"></script>\r\n    <script type=\"text/javascript\" src=\"/js/lannedor-pager.js\"></script>\r\n    <script src=\"js/lannedor-pagination.js?r=11\" type=\"text/javascript\"></script>\r\n    <style>\r\n        body { font-size: 12px; color: #111111; }\r\n        .mask { position: absolute; top: 0px; filter: alpha(opacity=60); background-color: #777; z-index: 1002; left: 0px; opacity: 0.5; -moz-opacity: 0.5; text-align: center; display: none; }\r\n        .mask span { height: 70%; display: inline-block; vertical-align: middle; }\r\n        .mask span img { vertical-align: middle; }\r\n    </style>\r\n    <script>\r\n        (function ($) {\r\n            $.ajaxBak = $.ajax;\r\n\r\n            $.ajax = function (options) {\r\n                options.timeout = 300000;\r\n                options.url = options.url + (options.url.indexOf(\"?\") > 0 ? \"&\" : \"?\") + \"r=\" + Math.random();\r\n\r\n                options.complete = function (e) {\r\n                    $(\"body\").hideLoading();\r\n                }\r\n\r\n                if (options.showloading !== false) {\r\n                    $(\"body\").showLoading();\r\n                }\r\n\r\n                try {\r\n                    return $.ajaxBak.call(this, options);\r\n                } catch (e) {\r\n                    if (options.showloading !== false) {\r\n                        $(\"body\").hideLoading();\r\n                    }\r\n                }\r\n                return this;\r\n            }\r\n        })(jQuery);\r\n\r\n       $(document).ready(function(){\r\n            $(\".icheck-me\").iCheck({checkboxClass:\"icheckbox_square-green\",radioClass:\"iradio_square-green\",});\r\n            $(\".input-group.date\").datepicker({todayBtn:\"linked\",keyboardNavigation:!1,forceParse:!1,calendarWeeks:!0,autoclose:!0});\r\n            $(\"[data-toggle=\'tooltip\']\").tooltip();\r\n            $(\"[data-toggle=popover]\").popover()\r\n       });\r\n    </script>\r\n    \r\n    <script type=\"text/javascript\" language=\"javascript\">\r\n        function disAdd() {\r\n            location.href = \"GwDiverterUpdate.aspx?action=add\";\r\n        }\r\n\r\n        $(document).ready(function() {\r\n\r\n            $(\"#checkAll\").click(function() {\r\n                $(\"input[name=\'checkbox\']\").prop(\"checked\", $(this).is(\":checked\"));\r\n            });\r\n\r\n            function loadPageList() {\r\n                $.ajax({\r\n                    url: \"GwDiverter.ashx\",\r\n                    type: \"POST\",\r\n                    data: { action: \"loadGwDiverter\" },\r\n                    success: function(result) {\r\n                        if (result.OK) {\r\n                            $(\"#gwdiverterTable tbody\").html(result.Message.Table);\r\n                        } else {\r\n                            lannedor.alert(result.Message, result.OK);\r\n                        }\r\n                    }\r\n                });\r\n            }\r\n\r\n            loadPageList();\r\n\r\n            $(document).on(\"click\", \".action-delete\", function() {\r\n                var id = $(this).data(\"id\");\r\n                lannedor.confirm(\"是否需要删除导流策略？\", \"导流策略删除后将无法恢复，请谨慎操作！\", function(b) {\r\n                    if (b) {\r\n                        $.post(\"GwDiverter.ashx\", { action: \"delete\", did: id }, function(r) {\r\n                            if (r.OK) {\r\n                                lannedor.alert(r.Message, true, function() {\r\n                                    loadPageList();\r\n                                });\r\n                            } else {\r\n                                lannedor.alert(r.Message, false);\r\n                            }\r\n\r\n                        });\r\n                    }\r\n                });\r\n            })\r\n\r\n            $(document).on(\"click\", \".action-edit\", function() {\r\n                var id = $(this).data(\"id\");\r\n                location.href = \"GwDiverterUpdate.aspx?action=edit&DiverterID=\" + id;\r\n            })\r\n        });\r\n    </script>\r\n</head>\r\n<body class=\"white-bg\">\r\n    \r\n    <div class=\"wrapper wrapper-content table-responsive\">\r\n        \r\n    <form name=\"Form_ID\" method=\"post\" action=\"GwClient.aspx\" id=\"Form_ID\">\r\n    <table class=\"table table-striped table-bordered table-hover\" id=\"gwdiverterTable\">\r\n        <thead>\r\n            <tr class=\"header\">\r\n                <th class=\"col-md-2\">\r\n                    导流编号\r\n                </th>\r\n                <th class=\"col-md-2\">\r\n                    导流策略名\r\n                </th>\r\n                <th class=\"col-md-9\">\r\n                    策略内容\r\n                </th>\r\n                <th class=\"col-md-1\">\r\n                    操作\r\n                </th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n        </tbody>\r\n    </table>\r\n    </form>\r\n    <div class=\"footBar\">\r\n        <div class=\"operatorBar\">\r\n            <input class=\"btn btn-warning\" value=\"添  加\" onclick=\"disAdd();\" type=\"button\" />\r\n        </div>\r\n        <!-- .operatorBar -->\r\n    </div>\r\n    <!-- .footBar -->\r\n\r\n        <div id=\"mask\" class=\"mask\">\r\n            <span></span>\r\n            <img src=\"img/spinning-circles.svg\" alt=\"载入中...\" /></div>\r\n    </div>\r\n</body>\r\n</html>\r\n");
            
// Hands the literal and its trace arguments to the tracing helper; the call does nothing when the
// helper type could not be loaded.
__PageInspector_SetTraceData(new object[] {@__ctrl,
                        null,
                      103,
                        6762,
                        true});
            
            return @__ctrl;
        }
        
        /// <summary>
        /// Resolves a static tracing method by name through reflection. Type.GetType is called with
        /// throwOnError false, so an absent assembly yields null instead of an exception, and the
        /// method result is then null too.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type helper = Type.GetType("Microsoft.WebTools.BrowserLink.Runtime.WebForms.TraceHelpers, Microsoft.WebTools.BrowserLink.Tracing, Version=16.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            return helper == null ? null : helper.GetMethod(helperName);
        }

        /// <summary>
        /// Looked up once when the type is initialised; null turns every trace call into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        /// <summary>
        /// Invokes the helper statically (null target) with the packed arguments, only when the
        /// lookup succeeded.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
          if (__PageInspector_SetTraceDataMethod != null) {
            __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
          }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(gwdiverter_aspx @__ctrl) {
            
            this.InitializeCulture();
            
            System.Web.UI.LiteralControl @__ctrl1 = this.@__BuildControl__control2();
            
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Order matters: base initialisation comes first, then the string resource pointer and
            // the control tree, then the dependencies. ValidateInput comes last and turns on
            // request validation, so form, query string and cookie values are checked when they
            // are first read.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.gwdiverter_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.gwdiverter_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1236230536;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
