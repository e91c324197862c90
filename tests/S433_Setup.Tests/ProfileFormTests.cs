using System;
using System.IO;
using System.Linq;
using S433_Setup.Common;
using S433_Setup.Components;
using S433_Setup.Data;
using S433_Setup.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace S433_Setup.Tests
{
    public class ProfileFormTests
    {
        static readonly string description = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "S433Profile.xml");

        [Fact]
        public void InitBuildsPagesWithAFieldForEveryDumpedParameter()
        {
            var form = new ProfileForm();
            Assert.True(form.Init());
            Assert.Equal(new[] { "Радиоканал", "Адресация", "Пакеты", "COM-порт", "Дополнительно" },
                form.Controls.OfType<LeftMenu>().Single().TopMenuButtonList.Select(b => b.Text));

            DataValueArray dump = S433Data.FromDump(S433Parser.AnswerStatus.Ok, S433Dump.Test).DataValueArray;
            form.SetData(new S433Data(S433Parser.AnswerStatus.Ok, dump, null));
            // No source: FREQ and COM can only come from their fields.
            DataValueArray shown = form.GetData(new DataValueArray()).DataValueArray;
            Assert.Equal(dump.ToProfileString().Split('\n').OrderBy(l => l), shown.ToProfileString().Split('\n').OrderBy(l => l));
        }

        [Fact]
        public void InitSkipsCommentsInDescription()
        {
            string original = File.ReadAllText(description);
            // Among the pages, the fields, a field's parts and a combo's values.
            File.WriteAllText(description, original.Replace("<group ", "<!-- c --><group ").Replace("<edit>", "<!-- c --><edit>")
                .Replace("<data>", "<!-- c --><data>").Replace("<value ", "<!-- c --><value "));
            try
            {
                var form = new ProfileForm();
                Assert.True(form.Init());
                DataValueArray dump = S433Data.FromDump(S433Parser.AnswerStatus.Ok, S433Dump.Test).DataValueArray;
                form.SetData(new S433Data(S433Parser.AnswerStatus.Ok, dump, null));
                Assert.Equal(dump.Value("COM"), form.GetData(new DataValueArray()).DataValueArray.Value("COM"));
            }
            finally
            {
                File.WriteAllText(description, original);
            }
        }

        [Fact]
        public void InitFailsWithoutDescriptionFile()
        {
            File.Move(description, description + ".away");
            try
            {
                Assert.False(new ProfileForm().Init());
            }
            finally
            {
                File.Move(description + ".away", description);
            }
        }

        [Fact]
        public void SavedProfileLoadsBackWithFreqAndComFolded()
        {
            string saved = Path.GetTempFileName(), savedAgain = Path.GetTempFileName();
            File.WriteAllText(saved, S433Data.FromDump(S433Parser.AnswerStatus.Ok, S433Dump.Test).DataValueArray.ToProfileString()
                .Replace("FREQ 433920,433920", "FREQ 434500,434500").Replace("COM 11100011", "COM 11100101"));
            var form = new ProfileForm();
            form.Init();

            // As "Загрузить из файла", then "Сохранить в файл".
            DataValueArray dva = new DataValueArray();
            dva.OpenFile(saved);
            S433Data loaded = new S433Data(S433Parser.AnswerStatus.Ok, dva, null);
            form.SetData(loaded);
            form.GetData(loaded.DataValueArray).DataValueArray.SaveToFile(savedAgain);

            Assert.Equal(File.ReadAllLines(saved).OrderBy(l => l), File.ReadAllLines(savedAgain).OrderBy(l => l));
            File.Delete(saved);
            File.Delete(savedAgain);
        }
    }
}
