// SKELETON: the stand-in for the AI services (issue 4).
Console.WriteLine("AiStandIn");
