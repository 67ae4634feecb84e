// log4net reads its settings from the <log4net> section of App.config.
[assembly: log4net.Config.XmlConfigurator(Watch = true)]
// tests/ElnoVan.Tests runs the option dialogs' internal view models and helpers.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ElnoVan.Tests")]
