/*
 * Screen showing one FAQ question and its answer, received as the navigation parameter in Prepare.
 */
using Calnenor.SYROREL.Core.ViewModels.Items;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels
{
    public class FaqViewModel : MvxViewModel<QuestionItem>
    {
        public QuestionItem Question { get; private set; }

        public override void Prepare(QuestionItem parameter)
        {
            Question = parameter;
        }
    }
}
