/*
 * Shared base for the grid's view providers. It turns Forms data templates into native views
 * through renderers and keeps recycled renderers in a pool keyed by template. GetRenderer takes a
 * pooled renderer for the template or creates a new one, and RecycleViewCore returns a container's
 * renderer to the pool and detaches it. UpdateViewCore rebinds a container, swapping its renderer
 * when the template is a selector. With no template, a lazily built label bound to
 * DefaultTemplatePath is used.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using DevExpress.XamarinForms.DataGrid.Android.Internal;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace DevExpress.XamarinForms.DataGrid.Android {
    public class ViewProviderBase : Java.Lang.Object {
        DataTemplate defaultTemplate;
        protected DataGridView DataGridView { get; }
        /// <summary>
        /// Renderers move between this pool and RendererContainer instances: RecycleViewCore puts
        /// one in, and GetRenderer takes one out.
        /// </summary>
        readonly Dictionary<DataTemplate, List<IVisualElementRenderer>> freeRenderersCache = new Dictionary<DataTemplate, List<IVisualElementRenderer>>();

        public ViewProviderBase(DataGridView dataGridView) {
            DataGridView = dataGridView;
        }
        protected virtual DataTemplate DefaultTemplate {
            get {
                // Built once per provider and then reused, so the same template instance serves as
                // the pool key for every default label.
                if(defaultTemplate == null) {
                    defaultTemplate = new DataTemplate(() => {
                        var label = new Label();
                        label.SetBinding(Label.TextProperty, new Binding { Path = DefaultTemplatePath });
                        return label;
                    });
                }
                return defaultTemplate;
            }
        }
        protected virtual string DefaultTemplatePath => string.Empty;
        protected void RecycleViewCore(View view) {
            var rendererContainerView = (RendererContainer)view;
            var renderer = rendererContainerView.Renderer;
            var dataTemplate = rendererContainerView.DataTemplate;
            // if renderer is null, view was recycled before
            // if data template is null, renderer for the view wasn't created through the "view provider" so don't recycle it too
            if(renderer == null || dataTemplate == null)
                return;
            rendererContainerView.ClearMeasureCache();
            if(!freeRenderersCache.TryGetValue(dataTemplate, out List<IVisualElementRenderer> freeRenderers)) {
                freeRenderers = new List<IVisualElementRenderer>();
                freeRenderersCache[dataTemplate] = freeRenderers;
            }
            freeRenderers.Add(renderer);
            // Clearing the reference marks the container as recycled, which the null check above
            // relies on.
            rendererContainerView.Renderer = null;
        }
        protected IVisualElementRenderer GetRenderer(Context context, DataTemplate template, object bindingContext) {
            if (template == null)
                template = DefaultTemplate;
            if(freeRenderersCache.TryGetValue(template, out List<IVisualElementRenderer> freeRenderers) && freeRenderers.Count > 0) {
                IVisualElementRenderer renderer = freeRenderers[0];
                freeRenderers.RemoveAt(0);
                // A pooled renderer keeps its previous element and binding context, so callers
                // such as UpdateViewCore must set BindingContext after taking it.
                return renderer;
            }
            var view = (VisualElement)template.CreateContent();
            view.BindingContext = bindingContext;
            view.Parent = DataGridView;
            var nativeRenderer = Platform.CreateRendererWithContext(view, context);
            Platform.SetRenderer(view, nativeRenderer);
            return nativeRenderer;
        }
        protected DataTemplate GetTemplate(object bindingContext, DataTemplate template) {
            if(template is DataTemplateSelector selector)
                return selector.SelectTemplate(bindingContext, DataGridView);
            return template;
        }
        protected void UpdateViewCore(Context context, RendererContainer container, DataTemplate dataTemplate, object bindingContext, Func<object, object> getBindingContectIfTemplateNull, int rowIndex) {
            // With a selector, each row may need a different template, so the current renderer
            // goes back to the pool and a renderer for the resolved template is taken below.
            if(dataTemplate is DataTemplateSelector)
                RecycleViewCore(container);
            var resolvedTemplate = GetTemplate(bindingContext, dataTemplate);
            if(resolvedTemplate == null) {
                // template was not set in DataGridView<TypeHere>.Template like for columns, so get bindingContext from model
                bindingContext = getBindingContectIfTemplateNull(bindingContext);
            }
            if(dataTemplate is DataTemplateSelector) {
                // recycled view doesn't hold a renderer, so create it
                container.Renderer = GetRenderer(context, resolvedTemplate, null);
                container.DataTemplate = resolvedTemplate;
            }
            // For a plain template the container keeps its renderer, and only its binding context
            // changes.
            var visualElement = container.Renderer.Element;
            visualElement.BindingContext = bindingContext;
        }
    }
}
