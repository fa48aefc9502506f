/*
 * Tutorial helper whose two start actions each forward directly to a shared-logic command. One
 * grants the resources needed for the crafting tutorial, and the other runs the state check for
 * the clan war tutorial. Neither handler reads its value or additionalParams, so configured step
 * parameters have no effect on them.
 */
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Tutorial.Helpers
{
    public class ResourcesHelper : BaseHelper
    {
        private ISharedLogic _sharedLogic;

        public ResourcesHelper(IDataCenter dataCenter, ISharedLogic sharedLogic) : base(dataCenter)
        {
            _sharedLogic = sharedLogic;
        }

        [ActionHandler(TutorStartActionType.GiveResourcesForCraft)]
        protected void GiveResourcesForCraft(string value, Dictionary<string, string> additionalParams)
        {
            _sharedLogic.Commands.GiveResourcesForCraftTutorial();
        }

        [ActionHandler(TutorStartActionType.CheckStateForClanWarTutorial)]
        protected void CheckStateForClanWarTutorial(string value, Dictionary<string, string> additionalParams)
        {
            _sharedLogic.Commands.CheckStateForClanWarTutorial();
        }
    }
}
