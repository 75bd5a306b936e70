/*
 * Static helpers that each add one generic input component to a render tree. Each one opens the
 * component, passes Enabled, Value, ValueChanged and ValueExpression at the sequence numbers it is
 * given, and closes it. T is inferred from the value, callback and expression, so the caller never
 * names it, and all three must agree on one type.
 */
namespace __Blazor.MyApp.ComandesVentaFormStd.Plugin.Components.ComandaVentaExpedicioGrid
{
    internal static class TypeInference
    {
        /// <summary>
        /// Opens AdsCheckBox&lt;T&gt;. Enabled is a plain bool while the other three parameters
        /// carry T; for example, a bool value needs an EventCallback&lt;bool&gt; and an
        /// Expression&lt;Func&lt;bool&gt;&gt;.
        /// </summary>
        public static void CreateAdsCheckBox_0<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Boolean __arg0, int __seq1, T __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg3)
        {
        // Every AddComponentParameter must come between OpenComponent and CloseComponent. The
        // sequence numbers passed in are what the renderer compares between renders, so each call
        // site keeps its own fixed values.
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsCheckBox<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Enabled", __arg0);
        __builder.AddComponentParameter(__seq1, "Value", __arg1);
        __builder.AddComponentParameter(__seq2, "ValueChanged", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueExpression", __arg3);
        // Closing ends the component's frame, so the next component added becomes a sibling, not a
        // child.
        __builder.CloseComponent();
        }
        /// <summary>
        /// Builds AdsMaskedInput&lt;T&gt; with the same four parameters. This method and the next
        /// have identical bodies and differ only in name, one for each place that uses them.
        /// </summary>
        public static void CreateAdsMaskedInput_1<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Boolean __arg0, int __seq1, T __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg3)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsMaskedInput<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Enabled", __arg0);
        __builder.AddComponentParameter(__seq1, "Value", __arg1);
        __builder.AddComponentParameter(__seq2, "ValueChanged", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueExpression", __arg3);
        __builder.CloseComponent();
        }
        public static void CreateAdsMaskedInput_2<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Boolean __arg0, int __seq1, T __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg3)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsMaskedInput<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Enabled", __arg0);
        __builder.AddComponentParameter(__seq1, "Value", __arg1);
        __builder.AddComponentParameter(__seq2, "ValueChanged", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueExpression", __arg3);
        __builder.CloseComponent();
        }
        /// <summary>
        /// Builds AdsSpinEdit&lt;T&gt; the same way; like the masked-input pair, this method and
        /// the next share one body.
        /// </summary>
        public static void CreateAdsSpinEdit_3<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Boolean __arg0, int __seq1, T __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg3)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Enabled", __arg0);
        __builder.AddComponentParameter(__seq1, "Value", __arg1);
        __builder.AddComponentParameter(__seq2, "ValueChanged", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueExpression", __arg3);
        __builder.CloseComponent();
        }
        public static void CreateAdsSpinEdit_4<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Boolean __arg0, int __seq1, T __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg3)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Enabled", __arg0);
        __builder.AddComponentParameter(__seq1, "Value", __arg1);
        __builder.AddComponentParameter(__seq2, "ValueChanged", __arg2);
        __builder.AddComponentParameter(__seq3, "ValueExpression", __arg3);
        __builder.CloseComponent();
        }
    }
}
