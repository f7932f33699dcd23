/*
 * Drives a modal signature page for one collection, which is passed in through InitializeAsync.
 * Pad strokes are turned into PNG bytes on Collection.Signature, and the typed name is copied to
 * Collection.PrintedName; IsSaveEnabled needs both. OnSave asks for confirmation, sets a status ID
 * on the collection and sends it to UpdateCollectionAsync. It then completes _diagResult with
 * true, which the opener awaits through GetValue before closing the modal; OnBack completes it
 * with false.
 */
using Galdetia.Common.DTO;
using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Models.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.Views.SalesOrders;
using SignaturePad.Forms;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SOCollectionSignatureViewModel : ViewModelBase
    {
        #region Private

        private readonly ISalesOrdersService _salesOrdersSvc;
        private CollectionDTO _collection;
        private string _printedName;

        #endregion

        #region Properties

        public CollectionDTO Collection
        {
            get => _collection;
            set
            {
                SetProperty(ref _collection, value);

            }
        }

        public string PrintedName
        {
            get => _printedName;
            set
            {
                SetProperty(ref _printedName, value);
                // Writes through to the DTO so the name is saved with it, and re-raises
                // IsSaveEnabled because that property depends on both fields.
                Collection.PrintedName = value;
                OnPropertyChanged(nameof(IsSaveEnabled));
            }
        }

        /// <summary>
        /// True only with a non-empty signature byte array and a non-empty name. A null collection
        /// or signature makes the lifted comparison false.
        /// </summary>
        public bool IsSaveEnabled => Collection?.Signature?.Length > 0 && !string.IsNullOrEmpty(this.PrintedName);

        #endregion

        private TaskCompletionSource<bool> _diagResult = new TaskCompletionSource<bool>();

        #region Constructor

        public SOCollectionSignatureViewModel(
            ISalesOrdersService salesOrdersService
        ) : base(scannerEnabled: false)
        {
            _salesOrdersSvc = salesOrdersService;
            Title = "Please Sign";
            this.BackNavigationEnabled = false;
        }

        #endregion

        #region EventCommands

        public ICommand ClearCommand => new Command(ClearPage);
        public ICommand SignatureClearedCommand => new Command(OnSignatureCleared);
        public ICommand SaveCommand => new Command(OnSave);

        /// <summary>
        /// The signature is cleared without a change event, but the PrintedName setter then
        /// re-raises IsSaveEnabled, which covers both changes.
        /// </summary>
        private void ClearPage()
        {
            Collection.Signature = null;
            this.PrintedName = null;
        }

        private void OnSignatureCleared()
        {
            Collection.Signature = null;
            OnPropertyChanged(nameof(IsSaveEnabled));
        }

        private async void OnSave()
        {
            // Guards against the command running while saving is not allowed, since the command
            // has no CanExecute.
            if (!IsSaveEnabled)
                return;

            if (!await this.DialogService.ShowConfirmDialog(
                    "Save Signature?",
                    "Collection Signing",
                    "YES", "NO"
                )
            )
                return;

            await RunAsBusyAsync(
                    async () =>
                    {
                        // The collection status ID is set before the update so it is stored
                        // together with the signature.
                        var SOCollectCompanyStatus = 2;
                        Collection.BSMSOCollectionStatusID = SOCollectCompanyStatus;


                        var updatedCollection = await _salesOrdersSvc.UpdateCollectionAsync(Collection);

                        // A null reply leaves _diagResult pending and the page open, so the user
                        // can try saving again.
                        if (updatedCollection != null)
                        {
                            _diagResult.TrySetResult(true);
                        }
                    },
                    "Error saving signature."
            );
        }

        /// <summary>
        /// Called after each stroke. The whole pad is rendered each time, replacing the previous
        /// bytes with an image of every stroke so far.
        /// </summary>
        public async Task OnStrokeCompleted(SignaturePadView pad)
        {
            var stream = await pad.GetImageStreamAsync(
                SignatureImageFormat.Png,
                true,
                true
            );

            Collection.Signature = await stream.ToByteArrayAsync();
            OnPropertyChanged(nameof(IsSaveEnabled));
        }
        protected override Task OnBack()
        {
            _diagResult.TrySetResult(false);
            return Task.CompletedTask;
        }

        #endregion

        #region PublicMethods

        public Task<bool> GetValue()
        {
            return _diagResult.Task;
        }

        #endregion

        public override Task InitializeAsync(object data)
        {
            Task work()
            {
                // Data that is not a CollectionDTO leaves Collection as it was.
                var collection = data as CollectionDTO;

                if (collection != null)
                {
                    this.Collection = collection;

                }

                return Task.CompletedTask;
            }

            return RunAsBusyAsync(work);
        }
    }
}
