namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// A name shown in a list, which notifies when it is renamed.
    /// </summary>
    public class TextViewModel : ModelBase
    {
        private string _name;

        public TextViewModel(string name)
        {
            _name = name;
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                SetProperty(ref _name, value);
            }
        }
    }
}
