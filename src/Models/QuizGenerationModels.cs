/*
 * Defines the immutable inputs and outputs of AI quiz generation: one request describing topic,
 * style, count and questions to avoid, and one generated question with options, correct index and
 * explanation.
 */
namespace QuizImageGenerator.Models;

public sealed record QuizGenerationRequest(
    string Topic,
    string Language,
    string Difficulty,
    string TargetAudience,
    bool IncludeExplanations,
    string AdditionalInstructions,
    int Count,
    IReadOnlyList<string> ExistingQuestions,
    int QuestionNumber = 0,
    int TotalQuestionCount = 0);

public sealed record GeneratedQuizQuestion(
    string Question,
    List<string> Options,
    int Correct,
    string Explanation);
