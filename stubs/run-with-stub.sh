#!/bin/bash
# Запускает заглушку API на 127.0.0.1 и Pandora Monitor, направленный на нее (api_url в Pandora_Monitor.exe.config);
# когда программа закрыта, заглушка останавливается, а адрес API в конфигурации возвращается прежний.
cd "$(dirname "$0")/.."
port=${PORT:-8765}
config=src/bin/Release/Pandora_Monitor.exe.config
mono stubs/bin/Release/PandoraApiStub.exe "$port" stubs/cars.txt &
stub=$!
cp "$config" "$config.orig"
trap 'kill $stub; mv "$config.orig" "$config"' EXIT
sed -i "s#<value>.*api_monitor/</value>#<value>http://127.0.0.1:$port/pandora/api_monitor/</value>#" "$config"
LANG=ru_RU.UTF-8 mono src/bin/Release/Pandora_Monitor.exe
