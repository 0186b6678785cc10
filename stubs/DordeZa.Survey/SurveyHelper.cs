// Stand-in for the survey service: it counts the surveys it was asked to start and shows none.
namespace DordeZa.Survey.BusinessLogic
{
    public static class SurveyHelper
    {
        public static int Initialized { get; private set; }

        public static void InitializeSurvey() => Initialized++;
    }
}
