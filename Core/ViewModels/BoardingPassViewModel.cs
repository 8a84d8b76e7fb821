/*
 * Screen that shows boarding passes. It is opened with the list to show, and Prepare keeps that
 * list as given before the view binds.
 */
using System.Collections.Generic;
using Calnenor.SYROREL.Core.Models.CheckIn;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels
{
    public class BoardingPassViewModel : MvxViewModel<IList<BoardingPass>>
    {
        public IList<BoardingPass> BoardingPasses { get; private set; }

        public override void Prepare(IList<BoardingPass> parameter)
        {
            BoardingPasses = parameter;
        }
    }
}
