using System.Windows;

// 主题资源字典的位置：控件的默认样式在本程序集的 Themes/Generic.xaml 中
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
