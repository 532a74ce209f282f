// Заглушка вместо пакета HelixToolkit.Wpf (его нет в доступном NuGet): написана по вызовам из DiceGame.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://helixtoolkit.codeplex.com/wpf", "HelixToolkit.Wpf")]
