using System.IO;
using System.Web.Hosting;

namespace BillAnalyserWebApp.Code.Data
{
    public static class SmtpMailTemplate
    {
        private const string TargerTemplateFileName = "Mail_Template.xml";

        private static readonly object _targetDataLocker;
        private static readonly string _targerTemplateFilePath;

        //обертка над файлом
        private static string _value;

        //Закрытый конструктор для инициализации некоторых полей
        static SmtpMailTemplate()
        {
            _targetDataLocker = new object();

            var targerTemplateDirectoryPath = HostingEnvironment.MapPath("~") + @"\App_Data\";
            _targerTemplateFilePath = targerTemplateDirectoryPath + TargerTemplateFileName;

            //сделал мониторинго за изменениями с файлом
            var watcher = new FileSystemWatcher
            {
                Path = targerTemplateDirectoryPath,
                EnableRaisingEvents = true,
                Filter = TargerTemplateFileName,
                IncludeSubdirectories = false
            };

            watcher.Changed += (s, e) => setMailTemplate();
            watcher.Created += (s, e) => setMailTemplate();

            // Initial load. If the file is absent, _value stays null and TemplateExist is false
            // until a Created or Changed event loads it.
            setMailTemplate();
        }


        //подгружает в обертку _value содержимое указанного файла
        private static void setMailTemplate()
        {
            // One lock serializes reloads from watcher threads and lazy loads from Value. A
            // skipped or failed read keeps the previous text.
            lock (_targetDataLocker)
            {
                if (File.Exists(_targerTemplateFilePath))
                {
                    try
                    {
                        _value = File.ReadAllText(_targerTemplateFilePath);
                    }
                    catch (IOException)
                    {
                        //файл занят другим процессом - оставляем прежнее содержимое до следующего события
                    }
                }
            }
        }


        //Это класс-обертка над файлом и для него необходимо выполнение подгрузки данных
        //Пусть будет такой метод - так понятнее.
        public static void PrepareMailTemplate()
        {
        }

        public static bool TemplateExist
        {
            get { return _value != null; }
        }

        public static string Value
        {
            get
            {
                //Для того, что бы работало без метода PrepareMailTemplate()
                if (_value == null)
                {
                    // Retries the load when the file was missing or busy at startup. The result is
                    // still null if it cannot be read.
                    setMailTemplate();
                }

                lock (_targetDataLocker)
                {
                    return _value;
                }
            }
        }

        public static string TemplateFilePath
        {
            get { return _targerTemplateFilePath; }
        }
    }
}
