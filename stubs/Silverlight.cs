// Stand-in for the Silverlight 5 plug-in's runtime: the members GridViewExample calls, and a XAML
// reader for what its two XAML files hold.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    public class FrameworkElement
    {
        private object _dataContext;

        public string Name { get; set; }

        public FrameworkElement Parent { get; private set; }

        public List<FrameworkElement> Children { get; } = new();

        public object DataContext
        {
            get { return _dataContext ?? this.Parent?.DataContext; }
            set { _dataContext = value; }
        }

        public Threading.Dispatcher Dispatcher
        {
            get { return Deployment.Current.Dispatcher; }
        }

        public object FindName(string name)
        {
            return this.Name == name ? this : this.Children.Select(c => c.FindName(name)).FirstOrDefault(e => e != null);
        }

        internal void AddChild(FrameworkElement child)
        {
            child.Parent = this;
            this.Children.Add(child);
        }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public FrameworkElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri uri)
        {
            string[] parts = uri.OriginalString.TrimStart('/').Split(";component/");
            XamlReader.Read(XElement.Load(Assembly.Load(parts[0]).GetManifestResourceStream(parts[1])), component, null, component);
        }

        public void Start()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
            this.DoEvents();
        }

        public void DoEvents()
        {
            while (Deployment.Current.Dispatcher.Queue.TryDequeue(out Action action))
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    ApplicationUnhandledExceptionEventArgs e = new() { ExceptionObject = exception };
                    this.UnhandledException?.Invoke(this, e);
                    if (!e.Handled)
                    {
                        throw;
                    }
                }
            }
        }
    }

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new();

        public Threading.Dispatcher Dispatcher { get; } = new();
    }

    public static class MessageBox
    {
        /// <summary>
        /// Silverlight shows a modal dialog and returns a MessageBoxResult, while this stub only
        /// writes the text to the console and returns nothing.
        /// </summary>
        public static void Show(string text)
        {
            Console.WriteLine("MessageBox: " + text);
        }
    }

    public class DataTemplate
    {
        internal XElement Content { get; set; }

        /// <summary>
        /// Silverlight's LoadContent takes no argument and returns the new element, while this stub
        /// takes a parent, adds the element under it and returns nothing.
        /// </summary>
        internal void LoadContent(FrameworkElement parent)
        {
            XamlReader.Read(this.Content, null, parent, null);
        }
    }

    internal static class XamlReader
    {
        internal static void Read(XElement xml, object target, FrameworkElement parent, object component)
        {
            target ??= Activator.CreateInstance(typeof(XamlReader).Assembly.GetTypes().First(t => t.Name == xml.Name.LocalName));
            FrameworkElement element = target as FrameworkElement;
            // The element joins its parent first, so that a binding sees the parent's DataContext.
            parent?.AddChild(element);
            foreach (XAttribute attribute in xml.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string value = attribute.Value;
                EventInfo info = target.GetType().GetEvent(attribute.Name.LocalName);
                if (info != null)
                {
                    info.AddEventHandler(target, Delegate.CreateDelegate(info.EventHandlerType, component, value));
                }
                else if (value.StartsWith("{Binding "))
                {
                    object source = element.DataContext;
                    Set(target, attribute.Name.LocalName, source.GetType().GetProperty(value[9..^1]).GetValue(source));
                }
                else
                {
                    Set(target, attribute.Name.LocalName, value);
                }
            }
            foreach (XElement child in xml.Elements())
            {
                if (!child.Name.LocalName.Contains('.'))
                {
                    Read(child, null, element, component);
                }
                else if (child.HasElements)
                {
                    Set(target, child.Name.LocalName.Split('.')[1], new DataTemplate { Content = child.Elements().Single().Elements().Single() });
                }
            }
        }

        private static void Set(object target, string name, object value)
        {
            target.GetType().GetProperty(name).SetValue(target, value);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement { }

    public class Grid : FrameworkElement { }

    public class StackPanel : FrameworkElement { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal Queue<Action> Queue { get; } = new();

        /// <summary>
        /// Silverlight returns a DispatcherOperation and runs the action on the UI thread by
        /// itself, while this stub returns nothing and only queues the action until
        /// Application.DoEvents runs it.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            this.Queue.Enqueue(action);
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// Silverlight runs the script in the page and returns its result, while this stub writes
        /// it to standard error and returns nothing.
        /// </summary>
        public void Eval(string script)
        {
            Console.Error.WriteLine("Eval: " + script);
        }
    }
}
