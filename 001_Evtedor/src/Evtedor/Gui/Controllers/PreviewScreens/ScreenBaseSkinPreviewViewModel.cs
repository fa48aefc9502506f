/*
 * Supplies the base skin preview with its data. Init stores the skin id and back type, looks up
 * the skin definition and then announces every property as changed so bound views refresh.
 * Availability, name and requirement text are computed from game logic each time they are read.
 */
using Elravan.Locale;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    public class ScreenBaseSkinPreviewViewModel : ScreenPreviewViewModel
    {
        private BaseSkinDef _skinDef;
        /// <summary>
        /// Static, so every instance shares the last skin id passed to Init.
        /// </summary>
        private static string _baseSkinId;
        
        public ScreenBaseSkinPreviewViewModel(IViewModelFactory factory) 
            : base(factory)
        {
        }

        public bool SkinAvailable { get { return Logic.Queries.CheckBaseSkinAvailable(_baseSkinId); } }

        public string SkinName { get { return Locale.TryGet(_skinDef.name); } }

        public string Requirements
        {
            get
            {
                if (!DescriptionAvailable) return string.Empty;
                var max = _skinDef.count.Value;
                var current = SkinProgress;
                // The third value is what remains, or the full count once the skin is complete.
                // With count 10 and progress 4 it shows 4, 10 and 6; with progress 10 it shows 10,
                // 10 and 10.
                return Locale.TryGet(_skinDef.conditionDesc, Colorize(current), Colorize(max), Colorize(max == current ? max : max - current));
            }
        }

        int SkinProgress
        {
            get { return Logic.Data.self.baseSkin.skinsProgress[_baseSkinId]; }
        }

        bool DescriptionAvailable
        {
            get { return _skinDef.conditionDesc != null; }
        }

        private string Colorize(object s)
        {
            return "<color=#FED339>" + s + "</color>";
        }

        public override void Reinit()
        {
            Init(_baseSkinId, BackType);
        }


        public void ApplySkin()
        {
            Logic.Commands.SetActiveBaseSkin(_baseSkinId, null);
        }

        public void Init(string baseSkinId, BackButtonType type)
        {
            ChangeProperty(() => IsInited, true);
            CanRefreshBindings = true;
            _baseSkinId = baseSkinId;
            BackType = type;
            // The definition must be loaded before the change notification below, because SkinName
            // and Requirements read it.
            _skinDef = Logic.Defs.baseSkins[_baseSkinId];
            AllPropertiesChanged();
        }

        public override void TryAttack()
        {
        }
    }
}
