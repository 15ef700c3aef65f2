/*
 * Renders the add-or-edit form for a record with OldCode, NewCode and Remark as an HTTP handler.
 * Static markup comes from a UTF-8 string resource that the first instance reads once and that
 * FrameworkInitialize points the page at. A render delegate writes the dynamic parts between
 * slices of that resource, branching on the base class's Action and reading CurrentCode. Every
 * write is bracketed by begin and end tracing calls that reach an optional helper found by
 * reflection.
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
    public class gwrptcodeupdate_aspx : global::GwRptCodeUpdate, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time loading of the string resource and the dependency list shared by all
        /// instances.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's static markup; every WriteUTF8ResourceString offset and length in the
        /// render delegate indexes into it.
        /// </summary>
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public gwrptcodeupdate_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/GwRptCodeUpdate.aspx";
            if ((global::ASP.gwrptcodeupdate_aspx.@__initialized == false)) {
                // Must be loaded before any render, because FrameworkInitialize passes it to
                // SetStringResourcePointer and the render delegate reads slices from it.
                global::ASP.gwrptcodeupdate_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/GwRptCodeUpdate.aspx";
                dependencies[1] = "~/GwRptCodeUpdate.aspx.cs";
                global::ASP.gwrptcodeupdate_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.gwrptcodeupdate_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds and is set on every construction, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(gwrptcodeupdate_aspx @__ctrl) {
            this.InitializeCulture();
            // Instead of adding child controls, the page renders entirely through
            // __Render__control1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the form in source order. Action is compared case-sensitively with "edit", so any
        /// other value, including null or "Edit", produces the add form. CurrentCode.NewCode and
        /// CurrentCode.Remark are written in both modes, so CurrentCode must be non-null when
        /// adding too.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Each BeginRenderTracing is closed by the next EndRenderTracing. The Begin issued at
            // the end of each branch is closed after the if/else, so edits must keep the pairs
            // balanced on both paths.
            __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 110, 2712, true } );
            this.WriteUTF8ResourceString(@__w, 117747, 2732, false);
            __PageInspector_EndRenderTracing( new object[] {__w});
            __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 2822, 34, false } );
            // The hidden action field sets what the form submits: editDeal when editing, addDeal
            // otherwise.
            if (Action == "edit")
            {
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 2856, 78, true } );
                __w.Write("\r\n    <input type=\"hidden\" name=\"action\" value=\"editDeal\" id=\"action\" />\r\n    ");
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 2934, 27, false } );
            }
            else
            {
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 2961, 77, true } );
                __w.Write("\r\n    <input type=\"hidden\" name=\"action\" value=\"addDeal\" id=\"action\" />\r\n    ");
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3038, 6, false } );
            }
            __PageInspector_EndRenderTracing( new object[] {__w});
            __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3044, 102, true } );
            __w.Write("\r\n    <div class=\"editCanvas\"> \r\n    \r\n    <div class=\"ibox-title\">\r\n          <h5>\r\n                 ");
            __PageInspector_EndRenderTracing( new object[] {__w});
            __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3146, 55, false } );
            // Heading text is 修改 (modify) when editing and 添加 (add) otherwise.
            if (Action == "edit")
            {
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3201, 2, true } );
                __w.Write("修改");
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3203, 67, false } );
            }
            else
            {
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3270, 2, true } );
                __w.Write("添加");
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3272, 6, false } );
            }
            __PageInspector_EndRenderTracing( new object[] {__w});
            __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3278, 310, true } );
            this.WriteUTF8ResourceString(@__w, 120479, 340, false);
            __PageInspector_EndRenderTracing( new object[] {__w});
            __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3588, 26, false } );
            // In edit mode the old code is shown as text and also carried in a hidden OldCode
            // field so it is still posted; in add mode OldCode is an editable input limited to 50
            // characters. Values are HTML-encoded, so an OldCode of A&"B becomes A&amp;&quot;B and
            // stays inside the value attribute.
            if (Action == "edit")
            {
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3636, 24, false } );
                __w.Write(HttpUtility.HtmlEncode(CurrentCode.OldCode));
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3660, 93, true } );
                __w.Write("\r\n                    <input type=\"hidden\" name=\"OldCode\" id=\"OldCode\" maxlength=\"50\" value=\"");
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3753, 24, false } );
                __w.Write(HttpUtility.HtmlEncode(CurrentCode.OldCode));
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3777, 26, true } );
                __w.Write("\" />\r\n                    ");
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3803, 10, false } );
            }
            else
            {
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3813, 111, true } );
                __w.Write("\r\n                    <input type=\"input\" name=\"OldCode\" id=\"OldCode\" maxlength=\"50\" />\r\n                      ");
                __PageInspector_EndRenderTracing( new object[] {__w});
                __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3924, 5, false } );
            }
            __PageInspector_EndRenderTracing( new object[] {__w});
            __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 3929, 519, true } );
            this.WriteUTF8ResourceString(@__w, 120819, 537, false);
            __PageInspector_EndRenderTracing( new object[] {__w});
            __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 4448, 24, false } );
            __w.Write(HttpUtility.HtmlEncode(CurrentCode.NewCode));
            __PageInspector_EndRenderTracing( new object[] {__w});
            __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 4472, 365, true } );
            this.WriteUTF8ResourceString(@__w, 121356, 385, false);
            __PageInspector_EndRenderTracing( new object[] {__w});
            __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 4837, 23, false } );
            __w.Write(HttpUtility.HtmlEncode(CurrentCode.Remark));
            __PageInspector_EndRenderTracing( new object[] {__w});
            __PageInspector_BeginRenderTracing( new object[] {__w, "/web/GwRptCodeUpdate.aspx", 4860, 674, true } );
            this.WriteUTF8ResourceString(@__w, 121741, 682, false);
            __PageInspector_EndRenderTracing( new object[] {__w});
        }

    /// <summary>
    /// Both helper methods are resolved once at type initialisation; a null result leaves that
    /// tracing call as a no-op.
    /// </summary>
    private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
    private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

    /// <summary>
    /// Reflection lookup with throwOnError false, so a missing tracing assembly gives null rather
    /// than an exception.
    /// </summary>
    private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
        Type helper = Type.GetType("Microsoft.WebTools.BrowserLink.Runtime.WebForms.TraceHelpers, Microsoft.WebTools.BrowserLink.Tracing, Version=16.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
        return helper == null ? null : helper.GetMethod(helperName);
    }

    /// <summary>
    /// Static invoke with the writer and source-position arguments; skipped when the method was not
    /// found.
    /// </summary>
    private void __PageInspector_BeginRenderTracing(object[] parameters) {
      if (__PageInspector_BeginRenderTracingMethod != null) {
        __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
      }
    }

    /// <summary>
    /// Closes the most recent begin; it receives only the writer.
    /// </summary>
    private void __PageInspector_EndRenderTracing(object[] parameters) {
      if (__PageInspector_EndRenderTracingMethod != null) {
        __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
      }
    }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.gwrptcodeupdate_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.gwrptcodeupdate_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant for this page type rather than computing one per instance.
            return 1654595560;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
