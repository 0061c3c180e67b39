/*
 * Takes one recipe through its file life cycle in the settings form. It is saved under a typed
 * name after auto recognition, updated with a changed threshold, read back into a second, fresh
 * form, and deleted. Confirmation texts are captured through arrays so they can be checked.
 * Deletion is checked both when cancelled and when confirmed, in the list box, in SettingManager's
 * list and in the data folder.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Job 4: recipe files in 設定: save as, update, read back, delete.</summary>
    public class RecipeFileTests
    {
        [Fact]
        public void ARecipeIsSavedUpdatedReadBackAndDeletedAfterConfirmation()
        {
            string data = null, name = null, readName = null;
            string[] list = null, afterCancel = null, afterDelete = null, update = new string[1], delete = new string[1];
            int readThreshold = 0, readSections = 0;
            Ui.Run(() =>
            {
                data = Temp.DataFolder();
                FormSetting form = Screens.SettingWith(Screens.SheetFile(Sheet.All(0)));
                Ui.Click(form, "btnAutoArea");
                Ui.OnDialog<FormSetString>(f =>
                {
                    Ui.Get<TextBox>(f, "txtInput").Text = "1組";
                    Ui.Click(f, "btnOK");
                });
                Ui.Click(form, "btnSave");
                name = Ui.Get<Label>(form, "lblName").Text;
                ListBox recipes = Ui.Get<ListBox>(form, "listRecipe");
                // The list box shows the recipe with a "1:" prefix, while getRecipeList later
                // returns the bare name.
                list = recipes.Items.Cast<string>().ToArray();

                Ui.Get<NumericUpDown>(form, "numThreshold").Value = 200;
                // The threshold is changed before the recipe is selected. Update is still expected
                // to store 200, which the fresh form reads back later.
                recipes.SelectedIndex = 0;
                Screens.AnswerMessage(update);
                Ui.Click(form, "btnUpdate");
                form.Close();

                // The first form is closed, so the name, the threshold of 200 and the single
                // section seen here come from the saved recipe.
                FormSetting other = new FormSetting();
                other.Show();
                Ui.Get<ListBox>(other, "listRecipe").SelectedIndex = 0;
                Ui.Click(other, "btnRead");
                readName = Ui.Get<Label>(other, "lblName").Text;
                readThreshold = (int)Ui.Get<NumericUpDown>(other, "numThreshold").Value;
                readSections = Ui.Get<TreeView>(other, "treeViewArea").Nodes.Count;

                // Cancelling the confirmation must leave the recipe in SettingManager's list.
                // Confirming it removes the recipe from the list box and its folder under recipe
                // in the data folder.
                Screens.AnswerMessage(delete, false);
                Ui.Click(other, "btnDelete");
                afterCancel = SettingManager.getRecipeList().ToArray();
                Screens.AnswerMessage(delete);
                Ui.Click(other, "btnDelete");
                afterDelete = Ui.Get<ListBox>(other, "listRecipe").Items.Cast<string>().ToArray();
            });
            Assert.Equal("1組", name);
            Assert.Equal(new[] { "1:1組" }, list);
            Assert.Equal("1組を更新します", update[0]);
            Assert.Equal("1組", readName);
            Assert.Equal(200, readThreshold);
            Assert.Equal(1, readSections);
            Assert.Equal("1組を削除します", delete[0]);
            Assert.Equal(new[] { "1組" }, afterCancel);
            Assert.Empty(afterDelete);
            Assert.False(Directory.Exists(Path.Combine(data, "recipe", "1組")));
        }
    }
}
