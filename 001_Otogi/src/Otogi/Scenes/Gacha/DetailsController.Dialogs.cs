namespace Otogi.Scenes.Gacha
{
    public partial class DetailsController
    {
        /// <summary>
        /// ダイアログの種類 (ダイアログ、引数、結果の型を一つに束ねる) NekoDialog.Showに渡す
        /// </summary>
        public interface IDialogDescriptor<TDialog, TArguments, TResult>
        {
        }
    }
}
