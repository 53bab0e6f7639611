namespace MivoRio.UploadService.Lib
{
    /// <summary>
    /// A view model whose window DialogService knows, so that its dialogs can be owned by that window.
    /// </summary>
    interface IViewModelWindowService
    {
    }
}
