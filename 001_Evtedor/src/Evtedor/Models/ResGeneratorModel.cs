/*
 * Wraps a resource generator map item: collection is sent through the shared logic commands, and
 * the rate and capacity figures are read from the current level definition.
 */
using System.Linq;
using Elravan.SharedLogic;
using Evtedor.Extension;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor;
using EvtedorApi = lanvetor.evtedor;

namespace Evtedor.Models
{
    public class ResGeneratorModel : MapItemModel<EvtedorApi.defData.ResGeneratorDef, EvtedorApi.defData.ResGeneratorLevelDef>
    {
        public ResGeneratorModel(EvtedorApi.gameData.MapItem item, EvtedorApi.defData.ResGeneratorDef def, ISharedLogic sharedLogic, Elravan.Common.ITickScheduler tickScheduler,
                                 ObstaclesController obstaclesController, IDataCenter dataCenter) :
            base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }

        public void Collect(System.Action<bool> cb)
        {
            // The gem state is read before the command, so the callback gets true only when there
            // was no gem before and there is one once collection completes; a null callback is
            // skipped.
            bool hadGem = _dataCenter.SalesModel.HasGem();
            _sharedLogic.Commands.CollectResource(ItemId,
                                            () => {
                                                          if (cb != null)
                                                          {
                                                              cb(!hadGem && _dataCenter.SalesModel.HasGem());
                                                          }
                                                          });
        }

        public bool IsStorageFilled()
        {
            // The always-true predicate takes the first capacity entry and throws
            // InvalidOperationException when capacity is empty; only that entry's key is checked.
            var pair = LevelDef.capacity.First(pair1 => true);
            return _sharedLogic.Queries.IsStorageFilledFor(pair.Key, 1);
        }

        public string GetResType()
        {
           // Null when the level defines no rate.
           return LevelDef.rate.Select(resource => resource.Key).FirstOrDefault();
        }

        public int GetMaxRate()
        {
            // Appending 0 keeps Max from throwing on an empty rate, so the result is 0 instead,
            // and it also means the result is never below 0.
            return LevelDef.rate.Select(rate => rate.Value).Concat(new[] { 0 }).Max();
        }

        public int GetMaxCapacity()
        {
            return LevelDef.capacity.Select(capacity => capacity.Value).Concat(new[] { 0 }).Max();
        }
    }
}
