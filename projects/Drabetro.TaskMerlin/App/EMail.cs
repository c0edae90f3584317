/*
 * Opens a modal email dialog for the given item; does nothing when the item is null.
 */
namespace Drabetro.TaskMerlin.App{
  class EMail{
    static internal void Show(AppOptions options, DBCptLayers dbLayers, ItemCpt cpt){
      if(cpt == null) return;

      EMailForm form = new EMailForm(options, dbLayers, cpt);
      form.ShowDialog();
    }
  }
}
