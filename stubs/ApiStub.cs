// ЗАГЛУШКА (stand-in) API мониторинга сигнализации Pandora (https://norredex.example/pandora/api_monitor/).
// Настоящий сервер передает команды автомобилям и здесь недоступен. Этот небольшой HTTP-сервер слушает
// 127.0.0.1, хранит аккаунты и авто из файла данных (cars.txt) и отвечает в том виде, который разбирает
// Pandora Monitor: getCars, getCarInfo и команды, меняющие состояние авто.
// Запуск: mono PandoraApiStub.exe <порт> <файл данных>
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace PandoraApiStub {
    public class ApiStub {
        // Поля состояния авто в порядке ответа getCarInfo
        static readonly string[] state_fields = { "online", "voltage", "engine_temp", "fuel", "cabin_temp", "locked", "alarm", "engine_on", "ignition_on", "heater_on" };

        // Что меняет в состоянии авто каждая команда
        static readonly Dictionary<string, string[]> commands = new Dictionary<string, string[]> {
            { "startEngine", new[] { "engine_on=1", "ignition_on=1" } },
            { "stopEngine", new[] { "engine_on=0", "ignition_on=0" } },
            { "heaterOn", new[] { "heater_on=1" } },
            { "heaterOff", new[] { "heater_on=0" } },
            { "alarmOn", new[] { "locked=1" } },
        };

        // Авто всех аккаунтов: api_key, car_id, name и поля состояния
        public readonly List<Dictionary<string, string>> cars = new List<Dictionary<string, string>>();

        private HttpListener listener = new HttpListener();

        public ApiStub(string data_file) {
            foreach (string line in File.ReadAllLines(data_file)) {
                if (line.Trim() == "" || line.StartsWith("#")) continue;
                cars.Add(line.Split('|').Select(pair => pair.Split(new[] { '=' }, 2)).ToDictionary(pair => pair[0], pair => pair[1]));
            }
        }

        public void Start(int port) {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop() {
            listener.Close();
        }

        private void Serve() {
            while (listener.IsListening) {
                HttpListenerContext context;
                try {
                    context = listener.GetContext();
                } catch (Exception) {
                    return; // сервер остановлен
                }
                byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request.Url.AbsolutePath, context.Request.QueryString));
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        // Ответ на запрос .../info или .../action по состоянию, которое хранит заглушка
        public string Answer(string path, NameValueCollection query) {
            lock (cars) {
                List<Dictionary<string, string>> account = cars.Where(car => car["api_key"] == query["api_key"]).ToList();
                if (account.Count == 0) return "error|Неверный API ключ";

                string action = query["action"];
                if (path.EndsWith("/info") && action == "getCars") {
                    return string.Join("\n", account.Select((car, i) => "id=" + (i + 1) + "|car_id=" + car["car_id"] + "|name=" + car["name"]));
                }

                Dictionary<string, string> found = account.FirstOrDefault(car => car["car_id"] == query["car_id"]);
                if (found == null) return "error|Авто не найдено";

                if (path.EndsWith("/info") && action == "getCarInfo") {
                    return string.Join("|", state_fields.Select(field => field + "=" + found[field]));
                }
                if (path.EndsWith("/action") && action != null && commands.ContainsKey(action)) {
                    foreach (string change in commands[action]) {
                        string[] pair = change.Split('=');
                        found[pair[0]] = pair[1];
                    }
                    return "ok|" + action;
                }
                return "error|Неизвестная команда: " + action;
            }
        }

        private static void Main(string[] args) {
            int port = int.Parse(args[0]);
            ApiStub stub = new ApiStub(args[1]);
            stub.Start(port);
            Console.WriteLine("Заглушка API Pandora: http://127.0.0.1:" + port + "/pandora/api_monitor/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
