/*
 * Collects a free-text additional reference in a modal and passes it back to the caller through a
 * task instead of a return value. InitializeAsync reads from server settings whether the value is
 * mandatory and pre-fills the entry. SelectCommand validates the entry and completes the task with
 * the text, while Back completes it with null. A caller awaits GetValue, which resolves when
 * either of these happens first.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.Validation;
using Plugin.Connectivity;
using Galdetia.Common.DTO;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Modal
{
    public class AdditionalReferenceViewModel : ViewModelBase
    {
        /// <summary>
        /// Completed exactly once; a second Select after a valid one, or Back after Select, is
        /// ignored.
        /// </summary>
        private TaskCompletionSource<string> _diagResult = new TaskCompletionSource<string>();

        ValidatableObject<string> _additionalReference;        

        bool _isReferenceFocused;

        public ValidatableObject<string> AdditionalReference
        {
            get { return _additionalReference; }
            set { 
                SetProperty(ref _additionalReference, value);
                OnPropertyChanged("IsReferenceFocused");
            }
        }

        public bool IsMandatory { get; private set; }

        public bool IsReferenceFocused {
            get { return _isReferenceFocused; }
            set { SetProperty(ref _isReferenceFocused, value); }
        }


        public AdditionalReferenceViewModel() : base(false)
        {

            Title = "Internal Issue";
            _additionalReference = new ValidatableObject<string>();
            BackNavigationEnabled = false;
            AddValidations();
        }

        public ICommand SelectCommand =>
           new Command(OnSelect);


        private void OnSelect()
        {

            // When validation fails, the task stays pending and focus is requested so the user can
            // correct the entry without the modal closing.
            if (!Validate())
            {
                IsReferenceFocused = true;
                return;
            }
            else
            {
                _diagResult.TrySetResult(AdditionalReference.Value);
            }
        }

        protected override Task OnBack()
        {
            _diagResult.TrySetResult(null);
            return Task.CompletedTask;
        }

        public Task<string> GetValue()
        {
            return _diagResult.Task;
        }



        private void AddValidations()
        {           
            _additionalReference.Validations.Add(new IsNotNullOrEmptyRule<string> { InvalidMessage = "Cannot be blank." });
        }

        private bool Validate()
        {
            // The object's rules run before the mandatory check, so they are evaluated even for an
            // optional field, but their result only blocks selection when IsMandatory is true; for
            // example, an optional blank entry returns true and OnSelect completes with that blank
            // value.
            bool isAddRefValid = AdditionalReference.Validate();
            return !IsMandatory || isAddRefValid;
        }

        public override Task InitializeAsync(object parameter)
        {

            IsMandatory = AppSettings.ServerSettings.AdditionalRefMandatory;

            // Server text takes priority over focus: a pre-filled mandatory field is not focused,
            // and an empty optional field is left alone.
            if (!string.IsNullOrEmpty(AppSettings.ServerSettings.AdditionalRefText))
            {
                AdditionalReference.Value = AppSettings.ServerSettings.AdditionalRefText;
            }
            else if (IsMandatory)
                IsReferenceFocused = true;
            
            return Task.CompletedTask;
            
        }
    }

}
