// Stand-in for the Silverlight runtime: only what this application calls and what the host needs.
// Nothing is drawn; InitializeComponent builds the elements of the embedded XAML, without layout.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows.Ink { }

namespace System.Windows.Input { }

namespace System.Windows.Media.Animation { }

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// Unlike Silverlight's BeginInvoke, this returns nothing and runs nothing until Run is
        /// called.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            this.queue.Enqueue(action);
        }

        /// <summary>
        /// Runs the queued actions, those queued meanwhile included, until none is left.
        /// </summary>
        public void Run()
        {
            while (this.queue.Count > 0)
            {
                try
                {
                    this.queue.Dequeue()();
                }
                catch (Exception ex)
                {
                    ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = ex };
                    Application.Current?.OnUnhandledException(e);
                    // An exception the handler does not mark handled is rethrown to whoever called
                    // Run, and the actions still queued behind it stay in the queue.
                    if (!e.Handled)
                        throw;
                }
            }
        }
    }
}

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public class DependencyObject
    {
        private static readonly Dispatcher UiThread = new Dispatcher();

        public Dispatcher Dispatcher
        {
            get { return UiThread; }
        }
    }

    public class Deployment : DependencyObject
    {
        public static Deployment Current { get; } = new Deployment();
    }

    public class FrameworkElement : DependencyObject
    {
        protected void InitializeComponent()
        {
            XamlLoader.Load(this);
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

        protected void InitializeComponent()
        {
            XamlLoader.Load(this);
        }

        /// <summary>
        /// In Silverlight the plug-in raises Startup and Exit, and these two public methods do not
        /// exist; here the host must call them.
        /// </summary>
        public void OnStartup()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        public void OnExit()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            this.UnhandledException?.Invoke(this, e);
        }
    }

    /// <summary>
    /// Builds the embedded "class name.xaml" into its root: each child element becomes an instance of
    /// its class, x:Name fills the root's field, an event attribute hooks the root's method and Content
    /// is set as text. Property elements such as Grid.RowDefinitions and layout attributes are passed over.
    /// </summary>
    internal static class XamlLoader
    {
        private static readonly Dictionary<string, string> Namespaces = new Dictionary<string, string>
        {
            { "http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls" },
            { "http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls" },
        };

        internal static void Load(object root)
        {
            using (Stream stream = root.GetType().Assembly.GetManifestResourceStream(root.GetType().Name + ".xaml"))
            {
                AddChildren(root, root, XElement.Load(stream));
            }
        }

        private static void AddChildren(object root, object parent, XElement element)
        {
            foreach (XElement child in element.Elements().Where(c => !c.Name.LocalName.Contains('.')))
            {
                // Types are looked up only in this stub's own assembly. An XML namespace missing
                // from the table throws KeyNotFoundException, and an unknown class name throws.
                FrameworkElement instance = (FrameworkElement)Activator.CreateInstance(typeof(XamlLoader).Assembly.GetType(Namespaces[child.Name.NamespaceName] + "." + child.Name.LocalName, true));
                foreach (XAttribute attribute in child.Attributes())
                {
                    EventInfo handler = instance.GetType().GetEvent(attribute.Name.LocalName);
                    if (attribute.Name.LocalName == "Name")
                        root.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(root, instance);
                    else if (handler != null)
                        handler.AddEventHandler(instance, Delegate.CreateDelegate(handler.EventHandlerType, root, attribute.Value));
                    else if (attribute.Name.LocalName == "Content")
                        ((ContentControl)instance).Content = attribute.Value;
                }

                if (parent is Panel)
                    ((Panel)parent).Children.Add(instance);
                else
                    ((UserControl)parent).Content = instance;
                AddChildren(root, instance, child);
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public FrameworkElement Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        /// <summary>
        /// Public here so that the host can simulate a click; in Silverlight it is protected.
        /// </summary>
        public virtual void OnClick()
        {
            this.Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Button : ButtonBase
    {
    }

    public class CheckBox : ButtonBase
    {
        public bool? IsChecked { get; set; } = false;

        public override void OnClick()
        {
            this.IsChecked = !this.IsChecked;
            base.OnClick();
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    /// <summary>
    /// Stands in for the browser page: a script handed to it is written as one line on standard output.
    /// </summary>
    public class HtmlWindow
    {
        /// <summary>
        /// Always returns null, where Silverlight returns the result the browser's script gives.
        /// </summary>
        public object Eval(string code)
        {
            Console.WriteLine("page: " + code);
            return null;
        }
    }
}
